/*
 * Holds the state of one accounting entry line that belongs to an Asientos header held in
 * _oAsiento. Most read-only properties forward to that header and return a fixed fallback (0, "",
 * "0" or today's date) when no header is attached. Company-level analytic settings are read from
 * EW_GLOBAL. Editable values live in ewCampo fields that keep an old and a new value. The _Divisa
 * and _Referencia setters record the old value before storing the new one, then push the change
 * onward: _Divisa updates the header currency and exchange rate, and _Referencia raises a line
 * event and updates the reference of the entry's lines.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        #region Propiedades
        private ewCampo _ewCampoCuenta;
        protected internal ewCampo _ewCampoDefinicion;
        private ewCampo _nDebe, _nHaber;
        private string _cAsi;
        private int _nLinea;
        private ewCampo _nDebeDiv, _nHaberDiv;
        private decimal _nCambio;
        private ewCampo _lPunteo;
        private string _cFacturaLinea;
        private string _cProveedor;
        private ewCampo _cContrapartidaAsiento;
        private string _cConceptoConciliacion;
        private ICuenta _oCuen = null;
        private bool _lSecundaria;
        private ewCampo _cObservacion;
        /// <summary>
        /// True when there is no header, when the header has _Conversion set, or when the line
        /// currency equals the company currency EW_GLOBAL._Moneda._Codigo. A header with
        /// _Conversion false and a line in a foreign currency gives false.
        /// </summary>
        private bool _llConversion
        {
            get
            {

                return (_oAsiento == null || _oAsiento._Conversion == true) || (_Divisa == EW_GLOBAL._Moneda._Codigo ? true : false);

            }
        }
        /// <summary>
        /// Both entry-type flags come from the header and are false when no header is attached.
        /// </summary>
        protected internal bool _lEsTipoEntradaAsientosNegocio
        {
            get
            {
                return _oAsiento != null ? _oAsiento._lEsTipoEntradaAsientosNegocio : false;
            }
        }

        protected internal bool _lEsTipoEntradaAsientos
        {
            get
            {
                return _oAsiento != null ? _oAsiento._lEsTipoEntradaAsientos : false;
            }
        }



        #region Propiedades de los AsientosLinea

        private ewCampo _ewCampoReferencia;
        protected internal ewCampo _ewCampoDivisa;
        protected internal IAsientosDatosIva _oDatosIVA;
        protected internal IAsientosDatosRetencion _oDatosRetencion;
        protected internal IAsientosDatosIvaExento _oDatosIvaExento;
        protected internal eTipoCuenta _eTipoLinea;
        protected internal bool _lContrapartidaAsientoAutomatica;
        private ewCampo _ewCampoPlanContable1;
        protected internal string _cFactura;
        protected internal string _cCif;
        protected internal string _cNombre;
        private ewCampo _ewCampoPlanContable2;
        private Dictionary<string, BindingList<IAsientosDatosSecundarias>> _dicNivelesAnaliticos;
        private Dictionary<string, object> _dicLineaCopia;
        private eTipoActualizacionAsiento _eInsertUpdate;
        /// <summary>
        /// Asks the line pattern object _LineaAsientos to decide, passing both the header and this
        /// line.
        /// </summary>
        public bool _EsSueldosSalarios { get { return _LineaAsientos._EsAsientoSueldosSalarios(_oAsiento, this); } }

        /// <summary>
        /// Each count passes the matching plan field to NumeroCuentasPlanContable.
        /// </summary>
        protected internal int _NumCuentasPA1
        {
            get
            {
                return NumeroCuentasPlanContable(_PlanContable1);
            }
        }
        protected internal int _NumCuentasPA2
        {
            get
            {
                return NumeroCuentasPlanContable(_PlanContable2);
            }
        }

        /// <summary>
        /// True only when the company's _ImputarPor setting is 0.
        /// </summary>
        protected internal bool _EmpresaPlanAnaliticoCompleto
        {
            get
            {
                return (bool)(EW_GLOBAL._Empresa._ImputarPor == 0);
            }
        }


        protected internal string _EmpresaPlanAnalitico1
        {
            get
            {
                return EW_GLOBAL._Empresa._PlanAnalitico1;
            }
        }

        protected internal string _EmpresaPlanAnalitico2
        {
            get
            {
                return EW_GLOBAL._Empresa._PlanAnalitico2;
            }
        }

        /// <summary>
        /// Manual analytic codes need three things together: the full analytic plan, a true value
        /// for the global variable wl_secman, and company _AnaliticaCuenta set to false. In every
        /// other case the result is false.
        /// </summary>
        protected internal bool _EmpresaAnaliticaCodigoManual
        {
            get
            {
                if(this._EmpresaPlanAnaliticoCompleto && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_secman")))
                    return EW_GLOBAL._Empresa._AnaliticaCuenta == false;
                return false;
            }
        }
        protected internal Asientos _oAsiento;
        protected internal bool _llEsRetencion;
        protected internal bool _llEsIva;
        protected internal bool _llEsIvaRECC;
        protected internal bool _llEsIvaExento;
        protected internal string _cMensajeBloqueoMultifactura;
        private IAsientosDatosIvaRECC _oDatosIvaRECC;

        private bool _llTrabajaSuplidos;
        private string _DataBase = "GESTION";

        private string _Tabla = "agemov";
        private string _cFormAcceso;
        private string _cIvaRep;
        private string _cIvaSop;
        private int _nDigitos;
        private int _nLongFactCompra;
        private string _cAlmacen;
        private bool _lAlmacenTienePlanes;
        private bool _lSecRepPorcentaje;
        private bool _lTodacuen;
        public string _Empresa
        {
            get
            {
                // Falls back to the global variable wc_empresa, converted to a string, when no
                // header is attached.
                return _oAsiento != null ? _oAsiento._Empresa : Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
        }
        public int _Numero
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Numero : 0;
            }
        }

        public DateTime _Fecha
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Fecha : DateTime.Today;
            }
            // The setter writes straight to the header and has no null fallback, so a header must
            // be attached before the date is assigned.
            set
            {
                _oAsiento._Fecha = value;
            }
        }

        bool llDivisaConta;
        bool llCargandoSecundarias;
        /// <summary>
        /// A header with _ConDistintaDivisa lets each line carry its own currency in
        /// _ewCampoDivisa. Otherwise the header currency is used, and "" is returned when there is
        /// no header.
        /// </summary>
        public string _Divisa
        {
            get

            {
                if (_oAsiento != null)
                {
                    if (_oAsiento._ConDistintaDivisa)
                    {
                        return Convert.ToString(_ewCampoDivisa._NewVal);
                        
                    }
                    return _oAsiento._Divisa;
                }
                return "";
            }
            set
            {
                // A null new value is replaced with an empty string first, so the old value copied
                // from it on the next line is never null.
                if (_ewCampoDivisa._NewVal == null) _ewCampoDivisa._NewVal = string.Empty;

                _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal;
                _ewCampoDivisa._NewVal = value;
                // The header is updated only when the field reports a change. The header takes the
                // new currency, and _Cambio becomes 1 for the company currency or takes the
                // header's current rate for any other currency. Example: assigning the code in
                // EW_GLOBAL._Moneda._Codigo sets _Cambio to 1.
                if (_ewCampoDivisa._Changed() && _oAsiento != null)
                {
                    _oAsiento._Divisa = value;
                    _Cambio = value == EW_GLOBAL._Moneda._Codigo ? 1 : _oAsiento._Cambio;
                }
            }
        }

        public int _Arqueo
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Arqueo : 0;
            }
        }

        public string _Guid
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Guid : "";
            }
        }
        /// <summary>
        /// The identifier is created lazily on first read as an upper-case GUID string. It is kept
        /// in _cGuid_Id and is replaced only if that field is blank.
        /// </summary>
        public string _Guid_Id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cGuid_Id))
                {
                    _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                }
                return _cGuid_Id;
            }
        }

        public string _Tipo
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Tipo : "0";
            }
        }

        public int _Tipo_mov
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Tipo_mov : 0;
            }
        }

        public string _Referencia
        {
            get
            {
                // A null value is normalised to an empty string in the field itself, and the
                // result is returned trimmed.
                if (_ewCampoReferencia._NewVal == null)
                    _ewCampoReferencia._NewVal = string.Empty;

                return Convert.ToString(_ewCampoReferencia._NewVal).Trim();
            }
            set
            {
                // The incoming value is passed through _NoNullValue before it is stored.
                value = FUNCTIONS._NoNullValue<string>(value, null);

                if (_ewCampoReferencia._NewVal == null)
                    _ewCampoReferencia._NewVal = string.Empty;

                // The previous value must be captured before it is overwritten. Both the line
                // event and ActualizarReferenciaLineasAsiento, which receives the old and new
                // references, depend on it.
                _ewCampoReferencia._OldVal = _ewCampoReferencia._NewVal;
                _ewCampoReferencia._NewVal = value;
                this._DisparaEventLin(CamposAsientosLinea.Referencia, this, _ewCampoReferencia);
                ActualizarReferenciaLineasAsiento(Convert.ToString(_ewCampoReferencia._OldVal), value);
            }
        }

        public string _Archivo
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Archivo : "";
            }
        }

        public string _Libro
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Libro : "";
            }
        }

        public int _Operacion
        {
            get
            {
                return _oAsiento != null ? _oAsiento._Operacion : 0;
            }
        }
        #endregion

        protected internal bool _Multidivisa
        {
            get
            {
                // With a header attached, the header's flag decides. Without one, the result needs
                // llDivisaConta plus a non-blank line currency that differs from the company
                // currency.
                if (this._oAsiento != null) return this._oAsiento._Multidivisa;
                return llDivisaConta && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo;
            }
        }

        private bool _lSuplido;
        protected internal bool _lManual;
        protected internal bool _lEntradaMan;
        #endregion

        private bool llRevisarNoConciliado;
        /// <summary>
        /// The pattern object that the _EsSueldosSalarios check is delegated to.
        /// </summary>
        protected internal PatronEntradaLineaAsientoBase _LineaAsientos;
        protected internal bool _lPreguntarPorReferencia;
        protected internal bool _lPreguntarPorConcepto;
        private bool _lCambioAutomaticoConcepto;
        private bool _lCambioAutomaticoReferencia;
        FacturaPlanes _oFacturaPlanes;
    }
}
