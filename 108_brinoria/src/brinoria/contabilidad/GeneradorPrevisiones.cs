using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase base para la generación de previsiones
    /// </summary>
    public class GeneradorPrevisiones : IGeneradorPrevisiones
    {
        #region Propiedades Internas, protegidas y privadas
        protected internal string _cMonedaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _nAny = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        protected internal string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// The _Factura setter trims invoice numbers and right-aligns them to this width, so "123"
        /// is stored as seven spaces followed by "123".
        /// </summary>
        protected internal int _nLongFactura = 10;
        private string _cMensaje_Error = string.Empty;
        private string _cDivisa = string.Empty;
        private string _cCuenta = string.Empty;
        private string _cFactura = string.Empty;
        private string _cConcepto = string.Empty;
        private string _cGuidFactura = string.Empty;
        /// <summary>
        /// Starts at 1, and the _Cambio setter ignores 0, so the property never sets the rate to
        /// zero. Negative rates still get through here and are rejected in _Valid.
        /// </summary>
        private decimal _nCambio = 1;
        private decimal _nImporte = 0;
        private decimal _nImporteDiv = 0;
        private bool _lRecc = false;
        private bool _lVencimPorFechaFactura = false;
        private bool _lVencimPorFechaOperacion = false;

        private bool _lContabilizarCobroPago = false;
        private DateTime? _dFechaFactura;
        private DateTime? _dFechaOperacion;

        private List<int> _lstGiros;
        private List<LineaGiro> _lstGirosPrc;
        private List<int> _lstVencimientos;
        private List<LineaGiro> _lstVencimientosPrc;
        private int? _nNumBanco = null;
        protected internal IAsientos _oAsiento;

        #endregion

        #region Propiedades Públicas
        /// <summary>
        /// Factura o nombre del documento a saltar.
        /// </summary>
        public string _Factura { get { return _cFactura; } set { _cFactura = value.Trim().PadLeft(_nLongFactura); } }

        /// <summary>
        /// Cuenta 
        /// </summary>
        public string _Cuenta
        {
            get
            {
                return _cCuenta;
            }

            set
            {
                _cCuenta = value;
            }
        }

        /// <summary>
        /// Importe en moneda Euro.
        /// </summary>
        public decimal _Importe
        {
            get
            {
                return _nImporte;
            }

            set
            {
                _nImporte = value;
            }
        }

        /// <summary>
        /// Importe de la divisa.
        /// </summary>
        public decimal _ImporteDiv
        {
            get
            {
                return _nImporteDiv;
            }

            set
            {
                _nImporteDiv = value;
            }
        }

        /// <summary>
        /// Código de la divisa.
        /// </summary>
        public string _Divisa
        {
            get
            {
                return _cDivisa;
            }
            set
            {
                // Blank values are ignored, and the previous currency is kept.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    _cDivisa = value;
                }
            }
        }

        /// <summary>
        /// Cambio.
        /// </summary>
        public decimal _Cambio
        {
            get
            {
                return _nCambio;
            }
            set
            {
                if (value != 0)
                {
                    _nCambio = value;
                }
            }
        }

        /// <summary>
        /// Fecha de la factura, Obligatoria para fechar los vencimientos.
        /// </summary>
        public DateTime? _FechaFactura
        {
            get
            {
                return _dFechaFactura;
            }

            set
            {
                _dFechaFactura = value;
            }
        }

        /// <summary>
        /// Fecha de la devengo en caso de facturas de iva en caja que es cuando vence y se paga los efectos. en caso de ser null se tomara fecha de factura
        /// </summary>
        public DateTime? _FechaOperacion
        {
            get
            {
                return _dFechaOperacion;
            }

            set
            {
                _dFechaOperacion = value;
            }
        }

        /// <summary>
        /// Si en las fechas de vencimiento usamos la fecha de la factura.
        /// Si true se usara la fecha de la factura para establecer el vencimiento.
        /// Si false fecha del asiento siempre se pasa null
        /// </summary>
        public bool _VencimPorFechaFactura
        {
            get
            {
                return _lVencimPorFechaFactura;
            }

            set
            {
                _lVencimPorFechaFactura = value;
            }
        }

        /// <summary>
        /// Si en las fechas de vencimiento usamos la fecha de la operación.
        /// Si true se usara la fecha de la operación para establecer el vencimiento.
        /// Si false fecha del asiento siempre se pasa null
        /// </summary>
        public bool _VencimPorFechaOperacion
        {
            get
            {
                return _lVencimPorFechaOperacion;
            }

            set
            {
                _lVencimPorFechaOperacion = value;
            }
        }

        /// <summary>
        /// The getter can return true even after false was set. When an entry is attached, the
        /// invoice counts if any of its VAT lines for the same invoice and account has the cash
        /// criterion.
        /// </summary>
        public bool _Recc
        {
            get
            {
                return FacturaRecc();
            }

            set
            {
                _lRecc = value;
            }
        }

        /// <summary>
        /// Comprueba si la factura es de recargo de equivalencia
        /// </summary>
        /// <returns></returns>
        private bool FacturaRecc()
        {
            // An explicit true always wins over the lookup on the entry.
            if (!_lRecc && _oAsiento != null)
            {
                var lCount = 0;
                if (_oAsiento._LineasIVA != null && _oAsiento._LineasIVA.Count > 0)
                {
                    // The comparison uses the padded _Factura, so the VAT lines must hold the
                    // invoice number padded the same way.
                    lCount = (from lin in _oAsiento._LineasIVA where lin._Factura == this._Factura && lin._Cuenta == this._Cuenta && lin._CritCaja == true select lin).Count();
                }
                return lCount > 0;
            }
            else
                return _lRecc;
        }

        /// <summary>
        /// Numero de giros que se generaran Usar solo cuando modalidad por fecha factura o fecha operación
        /// Obsoleto, utilizar propiedad IGeneradorPrevisiones._GirosPrc
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public List<int> _Giros
        {
            get
            {
                // When collection or payment is posted, the configured list is replaced by a
                // single due on day 0.
                if (_ContabilizarCobroPago)
                {
                    return new List<int> { 0 };
                }
                else
                {
                    return _lstGiros;
                }
            }

            set
            {
                _lstGiros = value;
            }
        }

        /// <summary>
        /// Numero de giros que se generaran Usar solo cuando modalidad por fecha factura o fecha operación.
        /// </summary>
        public List<LineaGiro> _GirosPrc
        {
            get
            {
                // When collection or payment is posted, the configured list is replaced by one
                // due, number 1 on day 0, carrying 100% of the amount.
                if (_ContabilizarCobroPago)
                {
                    return new List<LineaGiro> { new LineaGiro { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 } };
                }
                else
                {
                    return _lstGirosPrc;
                }
            }

            set
            {
                _lstGirosPrc = value;
            }
        }

        /// <summary>
        /// Si las previsiones se generaran en concepto de cobro o giros,Este flag es necesario para saber si se tienen que fechar to
        /// </summary>
        public bool _ContabilizarCobroPago
        {
            get
            {
                return _lContabilizarCobroPago;
            }

            set
            {
                _lContabilizarCobroPago = value;
            }
        }

        /// <summary>
        /// Se utiliza unicamente en caso de que la factura venga del hotel para indicarnos de que banco se tienen que generar los vencimientos
        /// </summary>
        public int? _NumBanco
        {
            get
            {
                return _nNumBanco;
            }

            set
            {
                _nNumBanco = value;
            }
        }

        public string _Mensaje_Error
        {
            get
            {
                return _cMensaje_Error;
            }

            set
            {
                _cMensaje_Error = value;
            }
        }

        public string _Concepto
        {
            get
            {
                return _cConcepto;
            }

            set
            {
                _cConcepto = value;
            }
        }

        public string _GuidFactura
        {
            get
            {
                return _cGuidFactura;
            }

            set
            {
                _cGuidFactura = value;
            }
        }

        /// <summary>
        /// Obsoleto, utilizar servicio generación vencimientos _VencimientosPrc
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _VencimientosPrc")]
        protected internal List<int> _Vencimientos
        {
            get
            {
                return _lstVencimientos;
            }

            set
            {
                _lstVencimientos = value;
            }
        }

        protected internal List<LineaGiro> _VencimientosPrc
        {
            get
            {
                return _lstVencimientosPrc;
            }

            set
            {
                _lstVencimientosPrc = value;
            }
        }

        /// <summary>
        /// Se prevé una divisa diferente de Euros para la factura en cuestión
        /// </summary>
        protected internal bool _lDivisa
        {
            get
            {
                // The invoice counts as foreign currency only when a currency is set and it
                // differs from the company currency.
                return (!string.IsNullOrWhiteSpace(_cDivisa) && _cMonedaEmpresa != _cDivisa);
            }
        }

        #endregion

        #region Constructor

        public GeneradorPrevisiones() { }

        public GeneradorPrevisiones(IAsientos toAsiento)
        {
            _oAsiento = toAsiento;
        }

        #endregion

        #region Métodos Públicos
        /// <summary>
        /// The base class saves nothing and returns false. Derived generators override this.
        /// </summary>
        public virtual bool _Save()
        {
            return false;

        }
        #endregion

        #region Métodos Internos, protegidos y privados

        /// <summary>
        /// Checks run in order, and the first failure sets the message. Existing forecasts also
        /// reject the invoice, and _ExistenPrevisiones sets that message.
        /// </summary>
        protected internal virtual bool _Valid()
        {
            if (string.IsNullOrWhiteSpace(_cFactura))
            {
                _Mensaje_Error = "Es necesario indicar la factura para poder generar los vencimientos";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_cDivisa))
            {
                _Mensaje_Error = "Es necesario indicar la divisa de la factura " + _Factura.Trim() + " para poder generar los vencimientos";
                return false;
            }

            if (_nCambio <= 0)
            {
                _Mensaje_Error = "Es necesario indicar el cambio de la factura " + _Factura.Trim() + " para poder generar los vencimientos";
                return false;
            }

            if (!_dFechaFactura.HasValue)
            {
                _Mensaje_Error = "Es necesario indicar la fecha de emisión de la factura " + _Factura.Trim() + " para poder generar los vencimientos";
                return false;
            }

            if (_ExistenPrevisiones())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty query makes _ExistenPrevisiones skip the duplicate check.
        /// </summary>
        protected internal virtual string _QueryPrevisiones()
        {
            return "";
        }

        /// <summary>
        /// tcSIIFraMod is assigned only for sales. For purchases the caller's value is left
        /// unchanged.
        /// </summary>
        protected string asignarReferencia(bool tlVentas, IAsientos toAsiento, string tcFactura, string tcCuenta, ref string tcSIIFraMod)
        {
            string lcReferencia = "";
            if (tlVentas)
            {
                //Si es Venta, Buscamos el numero de Expedicion para dejarlo grabado en la previsión
                tcSIIFraMod = NumeroFacturaExpedicion(toAsiento, tcFactura, tcCuenta);
            }

            // When the entry holds more than one invoice, the reference comes from this invoice's
            // own lines. They are looked for among VAT lines first, then retention lines, then
            // exempt VAT lines.
            if (toAsiento._Facturas != null && toAsiento._Facturas.Count > 1)
            {
                List<IAsientosLinea> Lineas = null;
                Lineas = toAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) && lin._DatosIva._Factura == tcFactura && lin._DatosIva._Cuenta == tcCuenta).ToList();
                if (Lineas == null || Lineas.Count == 0)
                {
                    Lineas = toAsiento._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._Cuenta == tcCuenta).ToList();
                    if (Lineas == null || Lineas.Count == 0)
                    {
                        Lineas = toAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura) && lin._DatosIvaExento._Factura == tcFactura && lin._DatosIvaExento._Cuenta == tcCuenta).ToList();
                    }
                }
                if (Lineas.Count > 0)
                {
                    AsientosLinea lineaGenerar = (AsientosLinea)Lineas.FirstOrDefault();
                    if (lineaGenerar._LineaAsientos._ObtenerDistintasFacturasDelAsiento(toAsiento, lineaGenerar, false))
                    {
                        if (lineaGenerar._LineaAsientos._lstLineasFra != null)
                        {
                            List<IAsientosLinea> lstLineasDenomFactura = lineaGenerar._LineaAsientos._lstLineasFra.Where(lin => lin._Cuenta == tcCuenta).ToList();

                            if (lstLineasDenomFactura.Count > 0) lcReferencia = lstLineasDenomFactura.First()._Referencia;

                            // Returns here even when no line matches the account, giving an empty
                            // reference without using the fallback below.
                            return lcReferencia;
                        }
                    }
                }
            }
            // Fallback: the reference of the first entry line for the account, or empty if there
            // is none.
            List<IAsientosLinea> Lineas1 = toAsiento._Lineas.Where(lin => lin._Cuenta == tcCuenta).ToList();
            if (Lineas1.Count > 0) lcReferencia = Lineas1.First()._Referencia;
            return lcReferencia;
        }

        /// <summary>
        /// VAT lines take precedence over exempt VAT lines. Returns an empty string when neither
        /// matches.
        /// </summary>
        private string NumeroFacturaExpedicion(IAsientos toAsiento, string tcFactura, string tcCuenta)
        {
            string lcSIIFraMod = string.Empty;
            List<IAsientosLinea> oLineas = toAsiento._Lineas.Where(l => l._EsIva && l._DatosIva._Cuenta == tcCuenta && l._DatosIva._Factura.Trim() == tcFactura.Trim()).ToList();
            if (oLineas != null && oLineas.Count > 0)
            {
                lcSIIFraMod = oLineas.FirstOrDefault()._DatosIva._SIIFraMod;
            }
            else
            {
                oLineas = toAsiento._Lineas.Where(l => l._EsIvaExento && l._DatosIvaExento._Cuenta == tcCuenta && l._DatosIvaExento._Factura.Trim() == tcFactura.Trim()).ToList();
                if (oLineas != null && oLineas.Count > 0)
                {
                    lcSIIFraMod = oLineas.FirstOrDefault()._DatosIvaExento._SIIFraMod;
                }
            }
            oLineas?.Clear(); oLineas = null;
            return lcSIIFraMod;
        }


        /// <summary>
        /// Método que devuelve el banco de las previsiones: 99 si la forma de pago es en efectivo,
        /// el banco predeterminado recibido o, si no se recibe ninguno, el banco 1
        /// </summary>
        /// <returns></returns>
        protected internal int _BancoPredeterminado(string tcFormaPago, Dictionary<string, object> toBancPredet)
        {
            // A cash payment method always gives bank 99, whatever the default bank is. Otherwise
            // the default's "codigo" is used, or bank 1 when no default is given.
            int lnBanco = 0;
            bool lbEfectivo = false;
            if (!string.IsNullOrWhiteSpace(tcFormaPago))
            {
                lbEfectivo = Convert.ToBoolean(DB.SQLValor("fpag", "codigo", tcFormaPago, "efectivo", "GESTION"));
            }

            if (lbEfectivo)
                return 99;

            if (toBancPredet != null)
            {
                lnBanco = Convert.ToInt32(toBancPredet["codigo"]);
            }
            else
            {
                lnBanco = 1;
            }

            return lnBanco;
        }

        public bool _ExistenPrevisiones()
        {
            string lcQuery = _QueryPrevisiones();
            if (string.IsNullOrWhiteSpace(lcQuery)) return false;

            var llResult = false;
            var lDtComprobar = new DataTable();
            DB.SQLExec(lcQuery, ref lDtComprobar);
            // Any returned row counts as an existing forecast, and the invoice is then rejected.
            if (lDtComprobar != null && lDtComprobar.Rows.Count > 0)
            {
                {
                    _Mensaje_Error = "Las previsiones de la factura " + this._Factura.Trim() + " no se generarán, ya existen";
                    llResult = true;
                }
            }
            FUNCTIONS._DisposeDatatable(lDtComprobar);
            return llResult;
        }



        #endregion

    }
}
