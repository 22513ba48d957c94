/*
 * Holds the VAT data of one journal-entry line: taxable base, VAT and surcharge amounts with their
 * percentages, settlement periods, cash-criterion flags and dates, and the customer or supplier
 * behind the VAT account. Most context is read from the owning line in _oAsientoLinea and its
 * asiento, with fixed fallbacks when that line is null. Amounts come in pairs: setting a
 * company-currency amount (_Bimpo, _IVA, _Recargo, _Finan) writes its currency twin directly,
 * copied or converted, while conversion is on; setting the twin (_BimpoDiv, _IVADiv, _RecargoDiv,
 * _Finandi) calls the matching CalcularImporte method instead. Setting _Cuenta resolves the
 * counterpart and recalculates VAT, and setting _TipoIva loads the VAT type and refreshes the
 * percentages and surcharge.
 */
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para guardar los datos de IVA del asiento (Antes AsientoLineaIVA)
    /// </summary>
    public partial class AsientosDatosIva : interficies.IAsientosDatosIva
    {
        #region privados

        /// <summary>
        /// The _Cuenta setter fills one of these and clears the other, but the _oCliente and
        /// _oProveedor getters create empty instances on demand, so after a read both can be
        /// non-null.
        /// </summary>
        private cliente.Cliente _oCli;
        private docscompra.Proveedor _oProv;

        /// <summary>
        /// Company-currency taxable base; writing the field directly skips the currency conversion
        /// and VAT recalculation that the _Bimpo setter performs.
        /// </summary>
        protected internal decimal _nBimpo;
        private decimal _nPorcenIVA;
        private decimal _nIVA;
        private decimal _nPorcenRec;
        private decimal _nRecargo;
        private int _nLiquidacion;
        private bool _lComunitari;
        //v8-10: Campos técnicos en divisa
        private decimal _nBimpoDiv;
        /// <summary>
        /// Along with _nBimpoDiv, these hold the amounts in the line's currency; while conversion
        /// applies, the _IVA and _Recargo setters overwrite them, and their own setters call back
        /// into the CalcularImporte methods.
        /// </summary>
        private decimal _nIVADiv;
        private decimal _nRecargoDiv;
        private int _nEjercicioLiquidacion;
        /// <summary>
        /// Null means not informed; the _FechaOper getter replaces null with _Fecha on first read
        /// and keeps it, so later changes to _Fecha do not reach an already-read operation date.
        /// </summary>
        private DateTime? _dFechaOper;
        private int _nRegTrans;
        private bool _lVencim;
        private bool _lCritCaja;
        private int _nLiqOp;
        private int _nEjerliqOp;
        private bool _lTotCob;
        private DateTime? _dFechaMax;
        private decimal _nLiquido;
        /// <summary>
        /// Currency twin of _nFinan, kept in step the same way as the other amount pairs.
        /// </summary>
        private decimal _nFinan;
        private decimal _nFinandi;
        private decimal _nCambio;
        /// <summary>
        /// Cached VAT type; the _oTipoIva getter reloads it whenever its code differs from the
        /// current _TipoIva value.
        /// </summary>
        private articulo.TipoIVA _oTIva;
        private int _nFacturaCEE;
        private DateTime? _dFechaRegistro;
        private string _cSIIFraMod;

        /// <summary>
        /// Owning line; a null here makes currency, company, account events, CIF and name fall back
        /// to defaults or be ignored.
        /// </summary>
        protected internal AsientosLinea _oAsientoLinea;

        Dictionary<string, object> _dicLineaCopia;

        private bool _lProrrataAplicar;
        private bool _lProrrataNoDeducible;

        private interficies.IAsientosSII _oDatosSII;

        private bool _llRevisionProrrata;
        private bool _lTrasEjAnt;
        private bool _lAsiEjePost;
        #endregion 


        #region Properties

        /// <summary>
        /// With no line or no asiento, conversion is assumed on; otherwise the asiento's
        /// _Conversion flag decides. When false, the company-currency setters leave the currency
        /// twins untouched.
        /// </summary>
        private bool _llConversion => (_oAsientoLinea == null
            || _oAsientoLinea._oAsiento == null)
            ? true //Hay conversión por defecto
            : _oAsientoLinea._oAsiento._Conversion;

        /// <summary>
        /// False unless both the line and its asiento exist and the asiento is flagged as
        /// multi-invoice.
        /// </summary>
        private bool _lEsMultifactura => _oAsientoLinea != null
            && _oAsientoLinea._oAsiento != null
            && _oAsientoLinea._oAsiento._MultiFactura;

        /// <summary>
        /// Returns the line's type only for output or input VAT, otherwise Defecto; callers below
        /// treat Defecto like input VAT, choosing IvaSoportado and the supplier.
        /// </summary>
        public eTipoCuenta _eTipoIVA => _oAsientoLinea != null
            && (_oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido
                || _oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
            ? _oAsientoLinea._TipoLinea
            : eTipoCuenta.Defecto;

        /// <summary>
        /// Without a line, the company comes from the global variable wc_empresa.
        /// </summary>
        public string _Empresa => _oAsientoLinea != null
            ? _oAsientoLinea._Empresa
            : Convert.ToString(
                EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// FacturaIva is only called when a line exists; otherwise the invoice is an empty string.
        /// </summary>
        public string _Factura => _oAsientoLinea != null
            ? FacturaIva()
            : "";

        public string _Asi => _oAsientoLinea != null
            ? _oAsientoLinea._Asi
            : "";

        public string _Divisa => _oAsientoLinea != null
            ? _oAsientoLinea._Divisa
            : "";

        public string _Cuenta
        {
            get
            {
                // Reading the account stores "" in place of null, so the getter itself changes the
                // field state.
                if (_ewCampoCuenta._NewVal == null)
                    _ewCampoCuenta._NewVal = "";

                // Al cambiar a entrada de asientos, si no tenemos la cuenta de IVA, ejecutamos el patrón
                // de misma factura de otro IVA para que la refleje automáticamente
                if (
                    _oAsientoLinea != null
                    && _oAsientoLinea._lEsTipoEntradaAsientos
                    && string.IsNullOrWhiteSpace(Convert.ToString(_ewCampoCuenta._NewVal))
                   )
                {
                    // The getter has a side effect: in journal-entry mode with a blank account it
                    // runs the same-invoice-other-VAT pattern, which may fill the account before
                    // it is returned. This path reads _oAsientoLinea._oAsiento without a check, so
                    // the line must belong to an asiento.
                    _oAsientoLinea._oAsiento._oPatrones._EjecutarPatron(
                        eTipoPatron.PatronMismaFacturaOtroIva,
                        _oAsientoLinea._oAsiento,
                        _oAsientoLinea,
                        _eTipoIVA == eTipoCuenta.IVARepercutido
                            ? eAccionAsientos.IvaRepercutido
                            : eAccionAsientos.IvaSoportado,
                        0.0m,
                        0.0m);
                }

                return Convert.ToString(_ewCampoCuenta._NewVal);
            }
            set
            {
                if (_ewCampoCuenta._NewVal == null)
                    _ewCampoCuenta._NewVal = string.Empty;

                // Old and new values are recorded before the event fires, so listeners and
                // _Changed see both.
                _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
                _ewCampoCuenta._NewVal = value;
                // The event fires on every assignment, even when the value is the same.
                if (_oAsientoLinea != null)
                    _oAsientoLinea._DisparaEventLin(CamposAsientosLinea.IVACuenta, _oAsientoLinea, _ewCampoCuenta);

                //Está cambiando?
                if (_ewCampoCuenta._Changed())
                {
                    // The intra-community flag is cleared before the account is reclassified; only
                    // the supplier branch can set it again, and a blank account leaves it cleared
                    // with nothing else recalculated.
                    if (_Comunitari) _Comunitari = false;

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // A customer account sets _nTipo from the customer type, with 0 mapped to
                        // 1; for example, type 0 gives 1 and type 3 gives 3.
                        if (FUNCTIONS._Es_Cliente(value))
                        {
                            _oCli = new cliente.Cliente(value);

                            _nTipo = _oCli._nTipoCliente;
                            _nTipo = _nTipo == 0 ? 1 : _nTipo;
                            _oProv = null;
                        }
                        else if (FUNCTIONS._Es_Proveedor(value))
                        {
                            _oProv = new docscompra.Proveedor(value);
                            // Supplier accounts always give type 2, and the intra-community flag
                            // follows the supplier type.
                            _nTipo = 2;
                            _Comunitari = _oProv._TipoProveedor == docscompra.Proveedor.TipoProveedor.Comunitario;

                            // In journal-entry mode, the intra-community pattern runs for every
                            // supplier account, not only intra-community ones.
                            if (_oAsientoLinea != null && _oAsientoLinea._lEsTipoEntradaAsientos)
                            {
                                _oAsientoLinea._oAsiento._oPatrones._EjecutarPatron(
                                    eTipoPatron.PatronFacturaIntracomunitaria,
                                    _oAsientoLinea._oAsiento,
                                    _oAsientoLinea,
                                    _eTipoIVA == eTipoCuenta.IVARepercutido
                                        ? eAccionAsientos.IvaRepercutido
                                        : eAccionAsientos.IvaSoportado,
                                    0.0m,
                                    0.0m);
                            }

                            _oCli = null;
                        }

                        // VAT is recalculated for any non-blank changed account, including one
                        // that is neither customer nor supplier, in which case _oCli, _oProv and
                        // _nTipo keep their previous values.
                        _RecalcularIva(_TipoIva);
                    }
                }
            }
        }

        public cliente.Cliente _oCliente
        {
            get
            {
                // This getter never returns null, because a missing customer is replaced by an
                // empty instance.
                if (_oCli == null)
                    _oCli = new cliente.Cliente();

                return _oCli;
            }
            set { _oCli = value; }
        }

        public docscompra.Proveedor _oProveedor
        {
            get
            {
                if (_oProv == null)
                    _oProv = new docscompra.Proveedor();

                return _oProv;
            }
            set { _oProv = value; }
        }

        /// <summary>
        /// _Fecha: Fecha del IVA, sin la parte horaria
        /// </summary>
        public DateTime _Fecha
        {
            // The setter stores only the date part, and it flags the asiento's invoice-date change
            // only in journal-entry mode and when the date part really differs.
            get { return _dFecha; }
            set
            {
                //Marco flag del cambio de fecha para al grabar o salir el cálculo de prorrata esté en la fecha correcta
                if (_oAsientoLinea != null
                    && _oAsientoLinea._oAsiento != null
                    && _oAsientoLinea._lEsTipoEntradaAsientos
                    && _dFecha != value.Date
                   )
                    _oAsientoLinea._oAsiento._lFechaFacturaChanged = true;

                _dFecha = value.Date;
            }
        }

        public decimal _Bimpo
        {
            get { return _nBimpo; }
            set
            {
                //Comprobar si el importe ha cambiado
                bool lTuvoCambios = _nBimpo != value;

                _nBimpo = value;

                //Realizar los cálculos pertinentes
                if (lTuvoCambios)
                {
                    //divisas: convertir
                    if (_llConversion)
                    {
                        // With no line, _Divisa is "" and the copy branch is taken, so
                        // _oAsientoLinea._Cambio is only read when a line exists. Otherwise the
                        // amount is converted from the global company currency to the line's
                        // currency at the line's exchange rate. The field is written rather than
                        // _BimpoDiv so CalcularImporteBimpo is not called back.
                        if (
                            string.IsNullOrWhiteSpace(_Divisa)
                            || _Divisa == _cMonedaEmpresa)
                            _nBimpoDiv = value;
                        else
                            _nBimpoDiv = functions.FUNCTIONS._Convertir_Importe_Moneda(
                                typeof(ewbase.Divisa),
                                value,
                                EW_GLOBAL._Moneda._Codigo,
                                _Divisa,
                                _oAsientoLinea._Cambio
                            );
                    }

                    // The recalculation runs only in journal-entry mode with automatic proposal
                    // enabled on the asiento, and it passes an empty VAT type.
                    if (_oAsientoLinea != null
                        && _oAsientoLinea._lEsTipoEntradaAsientos
                        && _oAsientoLinea._oAsiento._PropuestaAutomatica)
                    {
                        _RecalcularIva("");
                    }
                }
            }
        }

        public string _TipoIva
        {
            get
            {
                if (_ewCampoTipoIva._NewVal == null)
                    _ewCampoTipoIva._NewVal = "";

                return Convert.ToString(_ewCampoTipoIva._NewVal);
            }
            set
            {
                // The old value is copied as stored, even null, before _Changed compares it with
                // the new one.
                _ewCampoTipoIva._OldVal = _ewCampoTipoIva._NewVal;
                _ewCampoTipoIva._NewVal = value;

                // Está cambiando?
                if (_ewCampoTipoIva._Changed())
                {
                    // Reading _oTipoIva here reloads the VAT type, because its code no longer
                    // matches the new value.
                    _PorcenIVA = _oTipoIva._IVA;

                    // Obtener recargo
                    bool lRecargo = false;
                    // Output VAT takes the surcharge flag from the customer; any other line type
                    // takes it from the supplier.
                    if (_eTipoIVA == eTipoCuenta.IVARepercutido)
                    {
                        if (_oCliente != null)
                            lRecargo = _oCliente._Recargo;
                    }
                    else if (_oProveedor != null)
                        lRecargo = _oProveedor._Recargo;

                    // The surcharge is rounded to wn_decimales; for example, base 200 at 5.2 %
                    // with 2 decimals gives 10.40. Without surcharge, _PorcenRec and _Recargo keep
                    // their previous values.
                    if (lRecargo)
                    {
                        _PorcenRec = _oTipoIva._Recargo;
                        int nDecimales = Convert.ToInt32(
                            EW_GLOBAL._GetVariable("wn_decimales"));
                        decimal rRecargo = FUNCTIONS._Round(
                            _Bimpo * _PorcenRec / 100, nDecimales);

                        // With conversion on, this assignment already writes the figure into
                        // _nRecargoDiv, so in company currency the following _RecargoDiv write
                        // finds no change and skips CalcularImporteRecargo; only with conversion
                        // off does that write trigger it.
                        _Recargo = rRecargo;
                        // In company currency the same rounded figure is written to the currency
                        // field; its setter then recalculates _Recargo from it.
                        if (string.IsNullOrWhiteSpace(_Divisa) || _Divisa == _cMonedaEmpresa)
                            _RecargoDiv = rRecargo;
                    }

                    // The order is reset before SerieContadorOrdenSoportado assigns it again for
                    // the new VAT type.
                    _Orden = 0;
                    SerieContadorOrdenSoportado();
                }
            }
        }

        public articulo.TipoIVA _oTipoIva
        {
            get
            {
                if (_oTIva == null)
                    _oTIva = new articulo.TipoIVA();

                // When the code differs, the object is reset with _New(""), given the new code and
                // loaded; a null VAT-type value leaves the cached object as it is.
                if (_ewCampoTipoIva._NewVal != null
                    && _oTIva._Codigo != Convert.ToString(_ewCampoTipoIva._NewVal)
                   )
                {
                    _oTIva._New("");
                    _oTIva._Codigo = Convert.ToString(_ewCampoTipoIva._NewVal);
                    _oTIva._Load();
                }

                return _oTIva;
            }
            set { _oTIva = value; }
        }

        public decimal _PorcenIVA
        {
            get { return _nPorcenIVA; }
            set { _nPorcenIVA = value; }
        }
        public decimal _IVA
        {
            get { return _nIVA; }
            set
            {
                bool lTuvoCambios = _nIVA != value;

                _nIVA = value;
                // The currency twin is refreshed only when the amount changed and conversion
                // applies, writing the field directly so CalcularImporteIva is not triggered.
                if (lTuvoCambios && _llConversion)
                {
                    if (
                        string.IsNullOrWhiteSpace(_Divisa)
                        || _Divisa == _cMonedaEmpresa
                       )
                    {
                        //Si es moneda oficial: siempre guardar IVADiv
                        _nIVADiv = value;
                    }
                    else
                    {
                        _nIVADiv = functions.FUNCTIONS._Convertir_Importe_Moneda(
                            typeof(ewbase.Divisa),
                            value,
                            EW_GLOBAL._Moneda._Codigo,
                            _Divisa,
                            _oAsientoLinea._Cambio
                        );
                    }
                }
            }
        }

        public decimal _PorcenRec
        {
            get { return _nPorcenRec; }
            set { _nPorcenRec = value; }
        }
        public decimal _Recargo
        {
            get { return _nRecargo; }
            set
            {
                bool lTuvoCambios = _nRecargo != value;

                _nRecargo = value;
                // Same rule as _IVA: the field _nRecargoDiv is written directly, so
                // CalcularImporteRecargo does not run from here.
                if (lTuvoCambios && _llConversion)
                {
                    if (
                        string.IsNullOrWhiteSpace(_Divisa)
                        || _Divisa == _cMonedaEmpresa
                       )
                    {
                        //Si es moneda oficial: siempre guardar RecargoDiv
                        _nRecargoDiv = value;
                    }
                    else
                    {
                        _nRecargoDiv = functions.FUNCTIONS._Convertir_Importe_Moneda(
                            typeof(ewbase.Divisa),
                            value,
                            EW_GLOBAL._Moneda._Codigo,
                            _Divisa,
                            _oAsientoLinea._Cambio
                        );
                    }
                }
            }
        }

        public int _Liquidacion
        {
            get { return _nLiquidacion; }
            set { _nLiquidacion = value; }
        }

        public bool _Comunitari
        {
            get { return _lComunitari; }
            set { _lComunitari = value; }
        }

        //v8-10: Campos técnicos en divisa
        public decimal _BimpoDiv
        {
            get { return _nBimpoDiv; }
            set
            {
                //Comprobar si el importe ha cambiado
                decimal rOldValue = _nBimpoDiv;
                _nBimpoDiv = value;

                //Realizar los cálculos pertinentes
                if (rOldValue != value)
                {
                    // The currency side drives the company side here, and the same
                    // automatic-proposal recalculation as in _Bimpo follows.
                    CalcularImporteBimpo(value);

                    if (_oAsientoLinea != null
                        && _oAsientoLinea._lEsTipoEntradaAsientos
                        && _oAsientoLinea._oAsiento._PropuestaAutomatica)
                    {
                        _RecalcularIva("");
                    }
                }
            }
        }
        public decimal _IVADiv
        {
            get { return _nIVADiv; }
            set
            {
                //Comprobar si el importe ha cambiado
                decimal rOldValue = _nIVADiv;
                _nIVADiv = value;

                //Realizar los cálculos pertinentes
                if (rOldValue != value)
                    CalcularImporteIva(value);
            }
        }
        public decimal _RecargoDiv
        {
            get { return _nRecargoDiv; }
            set
            {
                //Comprobar si el importe ha cambiado
                decimal rOldValue = _nRecargoDiv;
                _nRecargoDiv = value;

                //Realizar los cálculos pertinentes
                if (rOldValue != value)
                    CalcularImporteRecargo(value);
            }
        }

        public string _Cif
        {
            // CIF and name live on the owning line; without one, reads give "" and writes are
            // dropped.
            get { return _oAsientoLinea != null ? _oAsientoLinea._Cif : ""; }
            set { if (_oAsientoLinea != null) _oAsientoLinea._Cif = value; }
        }
        public string _Nombre
        {
            get { return _oAsientoLinea != null ? _oAsientoLinea._Nombre : ""; }
            set { if (_oAsientoLinea != null) _oAsientoLinea._Nombre = value; }
        }

        public int _EjerLiq
        {
            get { return _nEjercicioLiquidacion; }
            set { _nEjercicioLiquidacion = value; }
        }

        /// <summary>
        /// Fecha operación AsientoIVA. Si no esta informada, entonces obtiene la fecha del IVA
        /// </summary>
        public DateTime? _FechaOper
        {
            get
            {
                // Defaulting to _Fecha means the operation date is never null once read, even
                // after null is assigned.
                if (_dFechaOper == null)
                    _dFechaOper = _Fecha;
                
                return _dFechaOper;
            }
            set
            {
                // Para que no grabe minutos/segundos/milis en el objeto
                if (value != null)
                {
                    DateTime dFechaOper = value.Value.Date;
                    value = dFechaOper;
                }

                _dFechaOper = value;
            }
        }

        public int _RegTrans
        {
            get { return _nRegTrans; }
            set { _nRegTrans = value; }
        }

        public bool _Vencim
        {
            get { return _lVencim; }
            set { _lVencim = value; }
        }

        public bool _CritCaja
        {
            get { return _lCritCaja; }
            set { _lCritCaja = value; }
        }

        public int _LiqOp
        {
            get { return _nLiqOp; }
            set { _nLiqOp = value; }
        }

        public int _EjerliqOp
        {
            get { return _nEjerliqOp; }
            set { _nEjerliqOp = value; }
        }

        public bool _TotCob
        {
            get { return _lTotCob; }
            set { _lTotCob = value; }
        }

        public DateTime? _FechaMax
        {
            get
            { return _dFechaMax; }
            set
            {
                // Unlike _FechaOper, the maximum date has no default and can stay null.
                if (value != null)
                {
                    DateTime dFechaMax = value.Value.Date;
                    value = dFechaMax;
                }

                _dFechaMax = value;
            }
        }

        public decimal _Liquido
        {
            get { return _nLiquido; }
            set { _nLiquido = value; }
        }

        public decimal _Finan
        {
            get { return _nFinan; }
            set
            {
                bool lTuvoCambios = _nFinan != value;

                _nFinan = value;
                // Same pairing as _IVA, with _nFinandi as the currency twin.
                if (lTuvoCambios && _llConversion)
                {
                    if (
                        string.IsNullOrWhiteSpace(_Divisa)
                        || _Divisa == _cMonedaEmpresa
                       )
                    {
                        //Si es moneda oficial: siempre guardar FinanDiv
                        _nFinandi = value;
                    }
                    else
                    {
                        _nFinandi = functions.FUNCTIONS._Convertir_Importe_Moneda(
                            typeof(ewbase.Divisa),
                            value,
                            EW_GLOBAL._Moneda._Codigo,
                            _Divisa,
                            _oAsientoLinea._Cambio
                        );
                    }
                }
            }
        }

        public decimal _Finandi
        {
            get { return _nFinandi; }
            set
            {
                //Comprobar si el importe ha cambiado
                decimal rOldValue = _nFinandi;
                _nFinandi = value;

                //Realizar los cálculos pertinentes
                if (rOldValue != value)
                    CalcularImporteFinandi(value);
            }
        }

        public int _Tipo
        {
            // The _Cuenta setter sets 2 for suppliers and the customer type, never 0, for
            // customers.
            get { return _nTipo; }
            set { _nTipo = value; }
        }
        #endregion _Properties

        #region Métodos de la interficie
        private bool lValidarExisteLineaAsiento;
        private bool _llSaveLineasAfectadas;

        #endregion _Métodos_de_la_interfície
    }
}
