/*
 * Holds the settings for a record filter: flags for period, date-range, annual and show-records
 * modes, a date range, a period number, invoice and account bounds, and a filter-model kind. The
 * properties read and write their backing fields directly, with no validation. Defaults come from
 * field initializers that run at construction: the minimum date from a global variable, the
 * maximum from today's date. Disposal follows the standard pattern and calls an overridable
 * cleanup hook once.
 */
using CallaBex.S50.Modelos.enumerados;
using System;

namespace CallaBex.S50.Modelos
{
    public class ConfiguracionFiltros : IDisposable
    {
        #region Variables

        private bool _lPeriodo;
        private bool _lFechas;
        private bool _lAnual;
        private bool _lMostrarRegistros;
        private bool disposedValue;

        #endregion

        #region Propiedades
        public bool _Periodo {  get { return _lPeriodo; } set { _lPeriodo = value; } }
        public bool _Fechas {  get { return _lFechas; } set { _lFechas = value; }  }
        public bool _MostrarRegistros { get { return _lMostrarRegistros; } set { _lMostrarRegistros = value; } }

        public DateTime _FechaMin { get { return _dFechaMin; } set { _dFechaMin = value; } } 
        public DateTime _FechaMax { get { return _dFechaMax; } set { _dFechaMax = value; } }
        public string _NumeroPeriodo { get { return _cNumeroPeriodo; } set { _cNumeroPeriodo = value; } }
        public string _FacturaDesde { get { return _cFacturaDesde; } set { _cFacturaDesde = value; } }
        public string _FacturaHasta { get { return _cFacturaHasta; } set { _cFacturaHasta = value; } }
        public string _CuentaDesde { get { return _cCuentaDesde; } set { _cCuentaDesde = value; } }
        public string _CuentaHasta { get { return _cCuentaHasta; } set { _cCuentaHasta = value; } }
        public bool _Anual { get { return _lAnual; } set { _lAnual = value; } }
        /// <summary>
        /// Backed by _eMostrarRegistros, which is separate from the boolean _lMostrarRegistros
        /// behind _MostrarRegistros.
        /// </summary>
        public TipoFiltroModelo _TipoFiltroModelo { get { return _eMostrarRegistros; } set { _eMostrarRegistros = value; } }
        #endregion

        #region Variables
        /// <summary>
        /// Read from the global variable "wd_periodoini" at construction; if Convert.ToDateTime
        /// cannot convert that value, it throws and the object is not created.
        /// </summary>
        private DateTime _dFechaMin = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// Only the date part is kept, so the default range ends at midnight at the start of today.
        /// </summary>
        private DateTime _dFechaMax = System.DateTime.Now.Date;
        private string _cNumeroPeriodo = String.Empty;
        private string _cFacturaDesde = String.Empty;
        private string _cFacturaHasta = String.Empty;
        private string _cCuentaDesde = String.Empty;
        private string _cCuentaHasta = String.Empty;
        private TipoFiltroModelo _eMostrarRegistros = TipoFiltroModelo.PendientesGestionar;
        #endregion
        #region Metodos
        /// <summary>
        /// disposedValue makes repeated calls run cleanup at most once; _LiberarMemoria runs only
        /// when disposing is true, which Dispose() passes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _LiberarMemoria();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método "Dispose(bool disposing)".
            Dispose(disposing: true);
            // No finalizer is declared here; this stops one that a subclass adds from running
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An empty hook that subclasses can override to free their own resources; it is reached
        /// only through Dispose(true).
        /// </summary>
        protected virtual void _LiberarMemoria()
        {

        }

        #endregion
    }
}
