/*
 * Holds the values of one row as a mutable in-memory record: text fields, decimal amounts, integer
 * codes, enum states and optional dates, each behind a property that reads and writes its own
 * backing field. Most string setters pass the incoming value through FUNCTIONS._NoNullValue before
 * storing it. Most string getters return the stored text trimmed, so padding stays in the field
 * but is removed on every read. No property depends on another and no call order is required,
 * apart from disposal, where Dispose runs the overridable _LiberarMemoria hook at most once.
 */
using brinoria.contabilidad;
using brinoria.functions;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Drawing;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Serves as a base for row types. Every property is non-virtual and stores what it is given,
    /// apart from trimming on read and the zero mapping in _TipoIdentificacion. Subclasses can
    /// extend cleanup by overriding _LiberarMemoria or Dispose(bool).
    /// </summary>
    public class LibroFilaBase : ILibroFila, IDisposable
    {
        /// <summary>
        /// String fields start as string.Empty rather than null because the trimming getters call
        /// Trim on them directly, which would throw a NullReferenceException on a null field.
        /// </summary>
        private string _cAutorizacion = string.Empty;
        /// <summary>
        /// Amounts default to zero and no setter checks sign or scale, so negative or
        /// high-precision decimals are stored exactly as given.
        /// </summary>
        private decimal _nBase = 0.0M;
        private int _nCausaOperacionNoSujeta = 0;
        private int _nCausaOperacionSujeta = 0;
        private int _nCausaOperacionSujetaCanarias = 0;
        /// <summary>
        /// Starts at 1, unlike the other integer codes, which start at 0, so a new row reports 1
        /// for _ClaveDeclarado until something assigns it.
        /// </summary>
        private int _nClaveDeclarado = 1;
        private string _cClaveOperacion = string.Empty;
        private string _cCodigo = string.Empty;
        private string _cCuentaBancaria = string.Empty;
        private string _cDescripcionOperacion = string.Empty;
        private string _cDescripcionBien = string.Empty;
        private string _cDireccionOperador = string.Empty;
        private bool _lContado = false;
        private int _nEjercicio = 0;
        /// <summary>
        /// These enum states start at the enum's zero value, whatever member that is, rather than
        /// at a named member as _eProximoEnvio does.
        /// </summary>
        private EstadoModelos _eEstado = 0;
        private EstadoAEATModelos _eEstadoAEAT = 0;
        private string _cFactura = string.Empty;
        /// <summary>
        /// Each date is nullable and starts as null, so callers can tell an unset date from any
        /// real DateTime value; no property fills a date in automatically.
        /// </summary>
        private DateTime? _dFechaCobro = null;
        private DateTime? _dFechaAsiento = null;
        private DateTime? _dFechaCreacion = null;
        private DateTime? _dFechaOperacion = null;
        private DateTime? _dFechaExpedicion = null;
        private DateTime? _dFechaInicio = null;
        private DateTime? _dFechaPago = null;
        private DateTime? _dFechaPartidaInventario = null;
        private DateTime? _dFechaEntregaBien = null;
        private DateTime? _dFechaEnvio = null;
        private DateTime? _dFechaRegistro = null;
        private DateTime? _SIIFRegis { get; }
        /// <summary>
        /// Backs _MotivoRegistro, whose setter does not call _NoNullValue, so this field can become
        /// null if null is assigned.
        /// </summary>
        private string _cMotivoRegistro = string.Empty;
        private string _cIdentificacionEntrega = string.Empty;
        /// <summary>
        /// Like the other amounts, this stays zero until set, and no property computes it from
        /// base, VAT or surcharge.
        /// </summary>
        private decimal _nImporte = 0.0M;
        private string _cIncidencia = string.Empty;
        private decimal _nIVA = 0.0M;
        private decimal _nIVADeducible = 0.0M;
        private decimal _nIVANoDeducible = 0.0M;
        private string _cMedio = string.Empty;
        private string _cNIF = string.Empty;
        private string _cNumeroFacturaExpedicion = string.Empty;
        private string _cNombreRazonSocial = string.Empty;
        private int _nOrden = 0;
        private string _cOtrasFacturasDocumentacion = string.Empty;
        private int _nPlazoOperacion = 0;
        private decimal _nProrrataAnualDefinitiva = 0.0M;
        private decimal _nProrrataAnoInicio = 0.0M;
        /// <summary>
        /// Unlike _eTipoEnvio, which starts at the enum's zero value, the next send starts at the
        /// named member Nada.
        /// </summary>
        private TipoEnvioModelos _eProximoEnvio = TipoEnvioModelos.Nada;
        private decimal _nRecargo = 0.0M;
        private decimal _nRegularizacionAnualDeduccion = 0.0M;
        private decimal _nRegularizacionDeduccionEfectuada = 0.0M;
        private bool _lSeleccion = false;
        /// <summary>
        /// Defaults to NIF, and the _TipoIdentificacion setter maps the enum's zero value back to
        /// NIF, so any assignment of zero ends up stored as NIF.
        /// </summary>
        private TipoIdentificacionFiscal _eTipoIdentificacion = TipoIdentificacionFiscal.NIF;
        private TipoOperacionAsientosSeguros _eTipoOperacionAsientosSeguros = TipoOperacionAsientosSeguros.Op0;
        private string _cTipoDocumento = string.Empty;
        private TipoEnvioModelos _eTipoEnvio = 0;
        private string _cTipoOperacion = string.Empty;
        /// <summary>
        /// Not initialized, so it holds default(Color), which is Color.Empty, until _Color is
        /// assigned.
        /// </summary>
        private System.Drawing.Color _oColor;

        private int _nAsiento = 0;
        /// <summary>
        /// Starts at the named member Nada and is exposed through an expression-bodied property
        /// with no checks.
        /// </summary>
        private TipoCompraClave _eModClave = TipoCompraClave.Nada;

        private string _cTipoIngreso = string.Empty;
        /// <summary>
        /// The RECC fields start like their main counterparts: zero amount, null date and empty
        /// strings.
        /// </summary>
        private decimal _nImporteRECC = 0.0M;
        private DateTime? _dFechaRECC = null;
        private string _cEjercicioRECC = string.Empty;
        private string _cMedioRECC = string.Empty;
        private string _cCuentaODescripcionMedioRECC = string.Empty;
        private string _cIdentificacionBien = string.Empty;
        private string _cIdentificacionFactura = string.Empty;
        private int _nTipoOperacionIntra = 1; //1 - Directa; 2 - Triangular
        /// <summary>
        /// Starts at 0, while the intra-operation type next to it starts at 1.
        /// </summary>
        private int _nTipoOperacionAsiento = 0;

        private string _cPoblacion = string.Empty;
        private string _cCodpost = string.Empty;
        private string _cReferenciaCatastral = string.Empty;
        private string _cTerritorio = string.Empty;
        /// <summary>
        /// Backs _TipoFacturaRectificativaDatos, whose setter stores the value unchanged, so,
        /// unlike the trimmed fields, it can become null.
        /// </summary>
        private string _cTipoFacturaRectificativaDatos = string.Empty;


        /// <summary>
        /// This is the pattern for the trimmed text properties. The setter passes the value through
        /// FUNCTIONS._NoNullValue with a null second argument and stores the result, and the getter
        /// trims on every read. For example, assigning "  ABC  " keeps the spaces in _cTerritorio,
        /// while reading returns "ABC".
        /// </summary>
        public string _Territorio
        {
            get { return _cTerritorio.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cTerritorio = value;
            }
        }

        public string _Autorizacion
        {
            get { return _cAutorizacion.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cAutorizacion = value;
            }
        }

        /// <summary>
        /// Numeric and boolean properties like this one are direct pass-throughs, with no
        /// validation, rounding or change notification on set.
        /// </summary>
        public decimal _Base
        {
            get { return _nBase; }
            set
            {
                this._nBase = value;
            }
        }

        public int _CausaOperacionNoSujeta
        {
            get { return _nCausaOperacionNoSujeta; }
            set
            {
                this._nCausaOperacionNoSujeta = value;
            }
        }

        public int _CausaOperacionSujeta
        {
            get { return _nCausaOperacionSujeta; }
            set
            {
                this._nCausaOperacionSujeta = value;
            }
        }

        public int _CausaOperacionSujetaCanarias
        {
            get { return _nCausaOperacionSujetaCanarias; }
            set
            {
                this._nCausaOperacionSujetaCanarias = value;
            }
        }

        /// <summary>
        /// Returns 1 for a new row because of the field initializer, even if nothing was ever
        /// assigned.
        /// </summary>
        public int _ClaveDeclarado
        {
            get { return _nClaveDeclarado; }
            set
            {
                this._nClaveDeclarado = value;
            }
        }

        public string _ClaveOperacion
        {
            get { return _cClaveOperacion.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cClaveOperacion = value;
            }
        }

        public string _Codigo
        {
            get { return _cCodigo.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cCodigo = value;
            }
        }

        public bool _Contado
        {
            get { return _lContado; }
            set
            {
                this._lContado = value;
            }
        }

        public string _CuentaBancaria
        {
            get { return _cCuentaBancaria.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cCuentaBancaria = value;
            }
        }

        public string _DescripcionOperacion
        {
            get { return _cDescripcionOperacion.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cDescripcionOperacion = value;
            }
        }

        public string _DescripcionBien
        {
            get { return _cDescripcionBien.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cDescripcionBien = value;
            }
        }

        public string _DireccionOperador
        {
            get { return _cDireccionOperador.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cDireccionOperador = value;
            }
        }

        public int _Ejercicio
        {
            get { return _nEjercicio; }
            set
            {
                this._nEjercicio = value;
            }
        }

        public EstadoModelos _Estado
        {
            get { return _eEstado; }
            set
            {
                this._eEstado = value;
            }
        }
        public EstadoAEATModelos _EstadoAEAT
        {
            get { return _eEstadoAEAT; }
            set
            {
                this._eEstadoAEAT = value;
            }
        }

        /// <summary>
        /// Unlike the neighbouring text properties, the getter returns the stored value untrimmed,
        /// so leading or trailing spaces set here come back on read.
        /// </summary>
        public string _Factura
        {
            get { return _cFactura; }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cFactura = value;
            }
        }

        /// <summary>
        /// Date setters accept null to clear a date, and no ordering is enforced between related
        /// dates such as operation, issue and registration dates.
        /// </summary>
        public DateTime? _FechaCobro
        {
            get { return _dFechaCobro; }
            set
            {
                this._dFechaCobro = value;
            }
        }

        public DateTime? _FechaAsiento
        {
            get { return _dFechaAsiento; }
            set
            {
                this._dFechaAsiento = value;
            }
        }

        public DateTime? _FechaCreacion
        {
            get { return _dFechaCreacion; }
            set
            {
                this._dFechaCreacion = value;
            }
        }


        public DateTime? _FechaOperacion
        {
            get { return _dFechaOperacion; }
            set
            {
                this._dFechaOperacion = value;
            }
        }

        public DateTime? _FechaExpedicion
        {
            get { return _dFechaExpedicion; }
            set
            {
                this._dFechaExpedicion = value;
            }
        }

        public DateTime? _FechaInicio
        {
            get { return _dFechaInicio; }
            set
            {
                this._dFechaInicio = value;
            }
        }

        public DateTime? _FechaPago
        {
            get { return _dFechaPago; }
            set
            {
                this._dFechaPago = value;
            }
        }

        public DateTime? _FechaPartidaInventario
        {
            get { return _dFechaPartidaInventario; }
            set
            {
                this._dFechaPartidaInventario = value;
            }
        }

        public DateTime? _FechaEntregaBien
        {
            get { return _dFechaEntregaBien; }
            set
            {
                this._dFechaEntregaBien = value;
            }
        }

        public DateTime? _FechaEnvio
        {
            get { return _dFechaEnvio; }
            set
            {
                this._dFechaEnvio = value;
            }
        }

        public DateTime? _FechaRegistro
        {
            get { return _dFechaRegistro; }
            set
            {
                this._dFechaRegistro = value;
            }
        }

        /// <summary>
        /// The setter skips _NoNullValue and the getter skips Trim, so whatever is assigned,
        /// including null or padded text, is returned exactly.
        /// </summary>
        public string _MotivoRegistro
        {
            get { return _cMotivoRegistro; }
            set
            {
                this._cMotivoRegistro = value;
            }
        }

        public string _IdentificacionEntrega
        {
            get { return _cIdentificacionEntrega.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cIdentificacionEntrega = value;
            }
        }

        public decimal _Importe
        {
            get { return _nImporte; }
            set
            {
                this._nImporte = value;
            }
        }

        public string _Incidencia
        {
            get { return _cIncidencia.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cIncidencia = value;
            }
        }

        public decimal _IVA
        {
            get { return _nIVA; }
            set
            {
                this._nIVA = value;
            }
        }

        public decimal _IVADeducible
        {
            get { return _nIVADeducible; }
            set
            {
                this._nIVADeducible = value;
            }
        }

        public decimal _IVANoDeducible
        {
            get { return _nIVANoDeducible; }
            set
            {
                this._nIVANoDeducible = value;
            }
        }

        public string _Medio
        {
            get { return _cMedio.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cMedio = value;
            }
        }

        /// <summary>
        /// Reading trims, so comparisons against the returned value ignore surrounding spaces,
        /// while the stored field keeps them.
        /// </summary>
        public string _NIF
        {
            get { return _cNIF.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cNIF = value;
            }
        }

        public string _NumeroFacturaExpedicion
        {
            get { return _cNumeroFacturaExpedicion.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cNumeroFacturaExpedicion = value;
            }
        }

        public string _NombreRazonSocial
        {
            get { return _cNombreRazonSocial.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cNombreRazonSocial = value;
            }
        }

        public int _Orden
        {
            get { return _nOrden; }
            set
            {
                this._nOrden = value;
            }
        }

        public string _OtrasFacturasDocumentacion
        {
            get { return _cOtrasFacturasDocumentacion.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cOtrasFacturasDocumentacion = value;
            }
        }

        public int _PlazoOperacion
        {
            get { return _nPlazoOperacion; }
            set
            {
                this._nPlazoOperacion = value;
            }
        }

        /// <summary>
        /// Both prorrata values are plain decimals with no range check; nothing here enforces a
        /// percentage or fraction scale.
        /// </summary>
        public decimal _ProrrataAnoInicio
        {
            get { return _nProrrataAnoInicio; }
            set
            {
                this._nProrrataAnoInicio = value;
            }
        }

        public decimal _ProrrataAnualDefinitiva
        {
            get { return _nProrrataAnualDefinitiva; }
            set
            {
                this._nProrrataAnualDefinitiva = value;
            }
        }

        /// <summary>
        /// Kept separate from _TipoEnvio; nothing here links the two, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public TipoEnvioModelos _ProximoEnvio
        {
            get { return _eProximoEnvio; }
            set
            {
                this._eProximoEnvio = value;
            }
        }

        public decimal _Recargo
        {
            get { return _nRecargo; }
            set
            {
                this._nRecargo = value;
            }
        }

        public decimal _RegularizacionAnualDeduccion
        {
            get { return _nRegularizacionAnualDeduccion; }
            set
            {
                this._nRegularizacionAnualDeduccion = value;
            }
        }

        public decimal _RegularizacionDeduccionEfectuada
        {
            get { return _nRegularizacionDeduccionEfectuada; }
            set
            {
                this._nRegularizacionDeduccionEfectuada = value;
            }
        }

        public bool _Seleccion
        {
            get { return _lSeleccion; }
            set
            {
                this._lSeleccion = value;
            }
        }

        /// <summary>
        /// The setter stores first and then replaces the enum's zero value with NIF. For example,
        /// assigning (TipoIdentificacionFiscal)0 makes the getter return NIF, while any other
        /// value, defined or not, is stored as given.
        /// </summary>
        public TipoIdentificacionFiscal _TipoIdentificacion
        {
            get { return _eTipoIdentificacion; }
            set
            {
                this._eTipoIdentificacion = value;
                if (this._eTipoIdentificacion == 0) this._eTipoIdentificacion = TipoIdentificacionFiscal.NIF;
            }
        }

        public TipoOperacionAsientosSeguros _TipoOperacionAsientoSeguros
        {
            get { return _eTipoOperacionAsientosSeguros; }
            set
            {
                this._eTipoOperacionAsientosSeguros = value;
            }
        }

        public string _TipoDocumento
        {
            get { return _cTipoDocumento.Trim(); }
            set
            {
                value = FUNCTIONS._NoNullValue<string>(value, null);
                this._cTipoDocumento = value;
            }
        }

        /// <summary>
        /// Passes the enum through FUNCTIONS._NoNullValue&lt;TipoEnvioModelos&gt; before storing,
        /// and the getter returns the field without any mapping, so, unlike _TipoIdentificacion, a
        /// zero value is kept.
        /// </summary>
        public TipoEnvioModelos _TipoEnvio
        {
            get { return _eTipoEnvio; }
            set
            {
                value = FUNCTIONS._NoNullValue<TipoEnvioModelos>(value, null);
                this._eTipoEnvio = value;
            }
        }

        /// <summary>
        /// The setter routes through _NoNullValue, but the getter returns the stored text without
        /// trimming.
        /// </summary>
        public string _TipoOperacion
        {
            get { return _cTipoOperacion; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cTipoOperacion = value; }
        }

        /// <summary>
        /// Plain color slot with no check; it reads as Color.Empty until assigned.
        /// </summary>
        public System.Drawing.Color _Color
        {
            get { return _oColor; }
            set { _oColor = value; }
        }

        /// <summary>
        /// Expression-bodied pass-throughs that accept any value.
        /// </summary>
        public int _Asiento { get => _nAsiento; set => _nAsiento = value; }
        public TipoCompraClave _ModClave { get => _eModClave; set => _eModClave = value; }
        /// <summary>
        /// Follows the trimmed pattern: _NoNullValue on set and Trim on get.
        /// </summary>
        public string _TipoIngreso
        {
            get { return _cTipoIngreso.Trim(); }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cTipoIngreso = value; }
        }
        public decimal _ImporteRECC
        {
            get { return _nImporteRECC; }
            set { _nImporteRECC = value; }
        }
        /// <summary>
        /// _FechaRECC and _ImporteRECC are plain pass-throughs. The RECC text properties below
        /// route through _NoNullValue on set but return the stored text untrimmed.
        /// </summary>
        public DateTime? _FechaRECC { get => _dFechaRECC; set => _dFechaRECC = value; }
        public string _EjercicioRECC
        {
            get { return _cEjercicioRECC; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cEjercicioRECC = value; }
        }
        public string _MedioRECC
        {
            get { return _cMedioRECC; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cMedioRECC = value; }
        }
        public string _CuentaODescripcionMedioRECC
        {
            get { return _cCuentaODescripcionMedioRECC; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cCuentaODescripcionMedioRECC = value; }
        }
        public string _IdentificacionBien
        {
            get { return _cIdentificacionBien; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cIdentificacionBien = value; }
        }
        public string _IdentificacionFactura
        {
            get { return _cIdentificacionFactura; }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cIdentificacionFactura = value; }
        }
        /// <summary>
        /// Accepts any integer; nothing restricts it to the two values listed at its field.
        /// </summary>
        public int _TipoOperacionIntra { get => _nTipoOperacionIntra; set => _nTipoOperacionIntra = value; }
        public int _TipoOperacionAsiento { get => _nTipoOperacionAsiento; set => _nTipoOperacionAsiento = value; }

        public string _Poblacion
        {
            get { return _cPoblacion.Trim(); }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cPoblacion = value; }
        }

        /// <summary>
        /// Exposed as _CodPostal but backed by _cCodpost, with the same trimmed pattern as the
        /// other address fields.
        /// </summary>
        public string _CodPostal
        {
            get { return _cCodpost.Trim(); }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cCodpost = value; }
        }

        public string _ReferenciaCatastral
        {
            get { return _cReferenciaCatastral.Trim(); }
            set { value = FUNCTIONS._NoNullValue<string>(value, null); this._cReferenciaCatastral = value; }
        }

        /// <summary>
        /// Stores and returns the value exactly, with no _NoNullValue call and no trimming.
        /// </summary>
        public string _TipoFacturaRectificativaDatos
        {
            get { return _cTipoFacturaRectificativaDatos; }
            set { _cTipoFacturaRectificativaDatos = value; }
        }


        /// <summary>
        /// Does nothing, because all defaults come from the field initializers above, which run
        /// before this body.
        /// </summary>
        public LibroFilaBase()
        {
        }

        public void _Save()
        {
        }


        #region IDisposable Support
        /// <summary>
        /// Guards the dispose sequence so that repeated calls to Dispose run _LiberarMemoria at
        /// most once.
        /// </summary>
        private bool disposedValue = false;
        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // A second or later call finds disposedValue true and returns without doing anything.
            if (!disposedValue)
            {
                // When disposing is false, the managed-resource hook is skipped and the object is
                // only marked as disposed.
                if (disposing)
                {
                    // Runs only on the first Dispose(true). The base implementation is empty, so
                    // subclasses override _LiberarMemoria to release what they own.
                    this._LiberarMemoria();
                }
                this.disposedValue = true;
            }
        }
        // Este código se agrega para implementar correctamente el modelo descartable.
        public void Dispose()
        {
            Dispose(true);
            // This class declares no finalizer, so this call only matters for a subclass that adds
            // one.
            GC.SuppressFinalize(this);
        }

        // Liberar todos los recursos administrados
        protected virtual void _LiberarMemoria()
        {
        }
        #endregion
    }
}
