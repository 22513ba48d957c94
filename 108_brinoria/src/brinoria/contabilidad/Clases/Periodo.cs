/*
 * Models one accounting period and the key used to filter a list of periods. Clave holds three key
 * parts: company, period and year. Each is created as a filter. Periodo holds the period's number,
 * year, company, four dates, the _Liquidado flag and an entry reference string. Assigning a new
 * reference builds an Asientos object and records whether it exists. Every date setter drops the
 * time of day. PeriodosBase binds the generic period collection to these two types.
 */
using System;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// All three key parts are built in the constructor and flagged as filters. Periodos assigns a
    /// value only to the company part.
    /// </summary>
    public class Clave : IClaves
    {
        public ClaveTRel _Empresa { get; set; }
        public ClaveTRel _Periodo { get; set; }
        public ClaveTRel _Ejercicio { get; set; }

        public Clave()
        {
            this._Empresa = new ClaveTRel();
            this._Empresa._EsFiltro = true;
            this._Periodo = new ClaveTRel();
            this._Periodo._EsFiltro = true;
            this._Ejercicio = new ClaveTRel();
            this._Ejercicio._EsFiltro = true;
        }
    }

    public class Periodo : ILinTRel
    {
        private object _oParent;

        private int _nPeriodo;

        private int _nEjercicio;

        private string _cAsiento;

        private string _cEmpresa;

        private DateTime? _oFechaIniReper, _oFechaIniSopor, _oFechaFinalReper, _oFechaFinalSopor;

        private Boolean _bLiquidado;

        private Asientos _oAsiento;

        private Boolean _bExisteAsiento;

        public string _Empresa
        {
            get { return this._cEmpresa; }
            set { this._cEmpresa = value; }

        }
        public Int32 _Ejercicio
        {
            get { return this._nEjercicio; }
            set { this._nEjercicio = value; }
        }
        public Int32 _Periodo
        {
            get { return this._nPeriodo; }
            set { this._nPeriodo = value; }
        }

        private Boolean _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        public string _Asi
        {
            get
            {
                return this._cAsiento.Trim();
            }
            set
            {
                // _LoadAsientos runs before the field changes, so it works from the incoming
                // value. Assigning the same reference again skips the reload.
                if (this._cAsiento != value) { this._LoadAsientos(value); }
                this._cAsiento = value;
            }
        }
        private void _LoadAsientos(string tcAsi)
        {
            // A blank reference clears the entry and marks it as not existing, without building an
            // Asientos object.
            if (String.IsNullOrEmpty(tcAsi.Trim()))
            {
                this._bExisteAsiento = false;
                this._oAsiento = null;
                return;
            }
            this._oAsiento = new Asientos();
            this._oAsiento._Empresa = this._Empresa;
            this._oAsiento._Load(tcAsi);
            // _ExisteAsiento stores what _Existe returns for this company and the loaded entry's
            // own number, with "GESTION" as the last argument.
            this._bExisteAsiento = this._oAsiento._Existe(this._Empresa, this._oAsiento._Numero, "GESTION");
        }

        /// <summary>
        /// Rebuilds the entry from the current reference every time. The _Asi setter does this only
        /// when the reference changes.
        /// </summary>
        public void _ReloadAsiento()
        {
            this._bExisteAsiento = false;
            this._oAsiento = null;
            if (!String.IsNullOrEmpty(_Asi.Trim()))
            {
                this._oAsiento = new Asientos();
                this._oAsiento._Empresa = this._Empresa;
                this._oAsiento._Load(_Asi);
                this._bExisteAsiento = this._oAsiento._Existe(this._Empresa, this._oAsiento._Numero, "GESTION");
            }
            return;
        }


        /// <summary>
        /// Loaded on first read. With a blank reference it stays null, and the load is retried on
        /// each read.
        /// </summary>
        public Asientos _Asiento { get { if (this._oAsiento == null) { this._LoadAsientos(_Asi); } return this._oAsiento; } }

        public Boolean _ExisteAsiento { get { return this._bExisteAsiento; } }

        public DateTime? _FechaIniSopor { get { return this._oFechaIniSopor; } set { this._oFechaIniSopor = _OnlyDate(value); } }

        public DateTime? _FechaIniReper { get { return this._oFechaIniReper; } set { this._oFechaIniReper = _OnlyDate(value); } }

        /// <summary>
        /// Keeps year, month and day and sets the time to midnight, so a value at 14:30 becomes
        /// 00:00 of the same day. Null passes through unchanged.
        /// </summary>
        private DateTime? _OnlyDate(DateTime? toDate)
        {
            if (toDate is DateTime)
            {
                toDate = new DateTime(toDate.Value.Year, toDate.Value.Month, toDate.Value.Day);
            }
            return toDate;
        }
        public DateTime? _FechaFinalReper { get { return this._oFechaFinalReper; } set { this._oFechaFinalReper = _OnlyDate(value); } }

        public DateTime? _FechaFinalSopor { get { return this._oFechaFinalSopor; } set { this._oFechaFinalSopor = _OnlyDate(value); } }

        public virtual Boolean _Liquidado
        {
            get { return this._bLiquidado; }
            set { this._bLiquidado = value; }
        }

        public object _Parent
        {
            get { return this._oParent; }
            set { this._oParent = value; }
        }

        /// <summary>
        /// Both end dates start as today at midnight, and both start dates stay null until the
        /// collection fills them. The reference starts empty so that _Asi can trim it.
        /// </summary>
        public Periodo()
            : base()
        {
            // por defecto los periodos se crean con la fecha actual.
            this._oFechaFinalReper = new DateTime?(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
            this._oFechaFinalSopor = new DateTime?(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
            this._cAsiento = string.Empty;
        }

        /// <summary>
        /// True when both end dates hold a value. That is the case right after construction, unless
        /// a setter later stores null.
        /// </summary>
        public Boolean Fila_Plena()
        {
            return (this._oFechaFinalReper is DateTime && this._oFechaFinalSopor is DateTime);
        }
    }

    /// <summary>
    /// Passes the company code straight to the Periodos constructor.
    /// </summary>
    public abstract class PeriodosBase : Periodos<Periodo, Clave>
    {
        public PeriodosBase(String tcCodigoEmpresa)
            : base(tcCodigoEmpresa)
        {
        }
    }
}
