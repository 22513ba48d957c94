/*
 * Holds the header of a point-of-sale sales document, extending the base sales header with till,
 * cash count, parking, reservation and payment-split data. Most setters first pass the parent
 * document a flag saying whether the value changed, then store the new value. Several fields take
 * their starting values from global configuration variables when the object is built. Setters
 * dereference _oDocVentaRef, which in this class is only assigned by the constructor that takes an
 * obveVanTPV, so that constructor is the one to use before setting properties.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using brinoria.objetos;
using brinoria.@global;
using brinoria.functions;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
    {
        protected internal int _nArqueo;
        protected internal int _nBanc_Cli;
        protected internal int _nTipo_Doc;
        protected internal decimal _nImpAparcad;
        
        /// <summary>
        /// Points are on only when the wl_puntos variable is true and the TUEFID module is not
        /// active.
        /// </summary>
        protected internal bool _llPuntos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")) && !EW_GLOBAL._ModuloActivo("TUEFID");
        protected bool _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
        bool? llPrevisionesCobradas;

        protected internal bool _lAparcado;
        protected internal bool _lReservar;



        string _lc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        protected internal bool _lImprimir_Tiquet;
        protected internal bool _lImprimir_Albaran;

        protected internal brinoria.objetos.UserControls.ewSelloAparcado _loSelloAparcado;
        protected internal brinoria.objetos.UserControls.ewSelloReservado _loSelloReservado;
        protected internal brinoria.objetos.UserControls.ewSelloFacturado _loSelloFacturado;
        protected internal brinoria.objetos.UserControls.ewSelloCobrado _loSelloCobrado;
        protected internal brinoria.objetos.UserControls.ewSelloFacturaElectronica _loSelloFacturaElectronica;

        protected internal decimal  _nCoste;
        protected internal decimal _nPuntos;
        protected internal decimal _nCot_punt;

        protected string _lcClivarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));

        bool _lDisplay = false;
        protected internal bool _lRecc = false;
        protected internal bool _lGirosMesesCompletos = false;

        /// <summary>
        /// The tariff code length comes from the field-length dictionary rather than a fixed
        /// number.
        /// </summary>
        int _nLong_Tarifa = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));

        public decimal _ImpAparcad
        {
            get { return _nImpAparcad; }
            set
            {
                // The change flag is worked out before the field is overwritten, so the comparison
                // is against the old amount.
                _oDocVentaRef._Control_Modificado(_nImpAparcad != value);
                _nImpAparcad = value;
            }
        }

        protected internal string _cCaja           = string.Empty;
        protected internal string _cEjercicio      = "";
        protected internal string _cMandato        = "";
        protected internal decimal _nTpcRetNoFi    = 0.0m;

        protected internal bool _lFacturable       = true;
        protected internal bool _lTraspasar_Central = true;

        string _cPedido = "";
        string _cPresup  = string.Empty;

        protected internal string _cDescFac         = string.Empty;

        protected internal DateTime _dtHora = DateTime.Now;

        bool _llSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        protected internal string _cTFactura = string.Empty;

        int _nCertific = 0;

        /// <summary>
        /// The stored user name is the global user with "_NET" appended.
        /// </summary>
        string _lc_Usuario = EW_GLOBAL._GetVariable("wc_usuario") + "_NET";

        CertifObra _oCertifObra = null;

        BindingList<int> lsGiros = new BindingList<int>();
        /// <summary>
        /// Reads and writes go through the virtual _lsGiros, so a subclass can send them to other
        /// storage; by default they reach lsGiros.
        /// </summary>
        protected internal BindingList<int> _blGiros
        {
            get { return _lsGiros; }
            set { _lsGiros = value; }
        }
        protected virtual BindingList<int> _lsGiros
        {
            get { return lsGiros; }
            set { lsGiros = value; }
        }

        BindingList<brinoria.ewbase.Clases.LineaGiro> lsGirosPrc = new BindingList<brinoria.ewbase.Clases.LineaGiro>();
        protected internal BindingList<brinoria.ewbase.Clases.LineaGiro> _blGirosPrc
        {
            get { return _lsGirosPrc; }
            set { _lsGirosPrc = value; }
        }
        /// <summary>
        /// Same indirection as _lsGiros, here for giro lines of type LineaGiro.
        /// </summary>
        protected virtual BindingList<brinoria.ewbase.Clases.LineaGiro> _lsGirosPrc
        {
            get { return lsGirosPrc; }
            set { lsGirosPrc = value; }
        }

        public obveVanCabTPV()
        {
        }
        /// <summary>
        /// Links this header to its parent document and reuses the parent's form, which the setters
        /// and the stamps depend on.
        /// </summary>
        public obveVanCabTPV(obveVanTPV toParent)
        {
            this._oDocVentaRef = toParent;
            this._oForm = toParent._oForm;
        }
        protected internal bool _Multidivisa
        {
            get
            {
                // True only when the multi-currency sales variable is on, _Divisa is not blank and
                // it differs from the company currency code; for example "USD" against a company
                // currency of "EUR" gives true.
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_DivisaVenta"))
            && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != EW_GLOBAL._Moneda._Codigo ? true : false;
            }
        }
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set
            {
                // Compared after Trim, so "A " and "A" do not count as a change; a null value
                // would throw on Trim.
                _oDocVentaRef._Control_Modificado((_cEjercicio.Trim() != value.Trim()) ? true : false);
                _cEjercicio = value;
            }
        }

        public virtual bool _Aparcado
        {
            get { return _lAparcado; }
            set
            {
                _oDocVentaRef._Control_Modificado((_lAparcado != value) ? true : false);

                _lAparcado = value;

                // Stamps are touched only when the document is linked to a form:
                // _Cargar_Sellos(false) runs, then the parked stamp is shown or hidden to match
                // the value.
                if (_oDocVentaRef._LinkForm)
                {
                    _Cargar_Sellos(false);
                    _loSelloAparcado.Visible = value;
                }
            }
        }

        public virtual bool _Reservar
        {
            get { return _lReservar; }
            set
            {
                _oDocVentaRef._Control_Modificado((_lReservar != value) ? true : false);

                _lReservar = value;

                // Each line's _Reservado is set to the header's value, and the loop casts every
                // line to obveVanLinTPV.
                foreach (obveVanLinTPV _oLin in _oDocVentaRef._Lineas) _oLin._Reservado = _lReservar;

                if (_oDocVentaRef._LinkForm)
                {
                    _Cargar_Sellos(false);
                    _loSelloReservado.Visible = value;
                }
            }
        }

        public DateTime _Hora
        {
            get { return _dtHora; }
            set { _dtHora = value; }
        }

        public string _Caja
        {
            get { return _cCaja; }
            set
            {
                _oDocVentaRef._Control_Modificado((_cCaja.Trim() != value.Trim()) ? true : false);
                _cCaja = value;
            }
        }

        public int _Tipo_Doc
        {
            get { return _nTipo_Doc; }
            set
            {
                _oDocVentaRef._Control_Modificado((_nTipo_Doc != value) ? true : false);
                _nTipo_Doc = value;
            }
        }

        public override DateTime _Fecha
        {
            get
            {
                return base._Fecha;
            }
            set
            {
                // The old value is captured before anything is assigned, so the year check further
                // down compares against the date from before this call.
                object loOldVal = _ewCampoFecha._OldVal;
                // Drops the time of day, so only the calendar date is compared and stored.
                DateTime ldFecha = new DateTime(value.Year, value.Month, value.Day);
                // Goes ahead only when the date differs from the field's current value, or when
                // the field has no old value yet (first assignment).
                if ((Convert.ToDateTime(_ewCampoFecha._NewVal) != ldFecha || _ewCampoFecha._OldVal == null))
                {
                    if (!_Control_Mes_Cerrado(ldFecha, true))
                    {
                        base._Fecha = ldFecha;
                        // Keeps the time of day while moving _Hora to the new date; for example, a
                        // _Hora of day X at 10:15:30 set to day Y becomes day Y at 10:15:30.
                        if (ldFecha != this._Hora.Date)
                        {
                            this._Hora = new DateTime(ldFecha.Year, ldFecha.Month, ldFecha.Day, this._Hora.Hour, this._Hora.Minute, this._Hora.Second);
                        }
                    }
                    else
                    {
                        // The month is closed: Asignar_Mes_No_Cerrado may change the date through
                        // ref, taking the previous date (or null) as its reference, and the form
                        // is refreshed so it shows the date actually stored.
                        DateTime ldFechaAsignada = ldFecha;
                        DateTime? ldFechaA = _ewCampoFecha._OldVal == null ? null : Convert.ToDateTime(_ewCampoFecha._OldVal);
                        Asignar_Mes_No_Cerrado(ref ldFechaAsignada, ldFechaA);
                        base._Fecha = ldFechaAsignada;
                        this._oDocVentaRef._Refrescar_Form();
                    }

                    // The customer holiday check runs whether or not the date was adjusted.
                    VacacionesCliente(this._oCliente);

                    if (loOldVal !=
                        null && ldFecha != Convert.ToDateTime(loOldVal))
                    {
                        // Only a change of year leads to the check on documents moved from an
                        // earlier fiscal year; it is passed the requested date ldFecha, not any
                        // adjusted date.
                        if (ldFecha.Year != Convert.ToDateTime(loOldVal).Year)
                        {
                            // Invoice headers (obveVanCabFRA) skip the year change check here.
                            if (this is brinoria.docsven.obveVanCabFRA == false)
                            {
                                FUNCTIONS._ControlModiFechaDocTraspEjerAnter(_oDocVentaRef, Convert.ToDateTime(loOldVal), ldFecha);
                            }
                        }
                    }
                }
            }
        }
    }
}
