using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.contabilidad.Procesos;
using brinoria.listados.Procesos;
using brinoria.formul.Forms;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.objetos;
using brinoria.enumerations;
using brinoria.ewbase;
using System.Reflection;
using brinoria.ewbase.Clases;
using brinoria.empresa;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// Clase para la gestion del asiento de cierre.
    /// </summary>
    public class AsientoCierreRegularizacion : AsientoCierre
    {
        /// <summary>
        /// Lista con las lineas de regularización.
        /// No se incluye en el asiento de términos referentes a compra venta
        /// </summary>
        private List<SaldoCierre> _lineasDeRegularizacion;

        /// <summary>
        /// Lista con las lineas de cierre.
        /// No se incluye en el asiento de términos referentes a compra venta
        /// </summary>
        private List<SaldoCierre> _lineasDeCierre;

        /// <summary>
        /// Indica si se va a realizar el cierre en la divisa de la empresa o pasar los importes a la cotización actual.
        /// </summary>
        private readonly bool _cierreEnUnaUnicaDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asicierrediv"));

        /// <summary>
        /// Calcula o recoge los datos del asiento de diferencias de cambio
        /// </summary>
        private List<CambioCierre> _oCambios;

        /// <summary>
        /// Guarda los datos del ejercicio siguiente de la configuración de sage 50
        /// </summary>
        private DataTable _oDatosEjercicioSiguiente;

        /// <summary>
        /// Asiento con el que se generan los asientos de cierre
        /// </summary>
        private IAsientos _oAsiento;

        /// <summary>
        /// Propiedad para obtener los datos del ejercicio siguiente.
        /// </summary>
        private DataTable _ConfigEjercicioSiguiente
        {
            get
            {
                if (_oDatosEjercicioSiguiente == null && ExisteEjercicioPosterior())
                {
                    _oDatosEjercicioSiguiente = new DataTable();
                    int ejercicioSiguiente = Convert.ToInt32(DB.Ejercicio_EW) + 1;
                    DB.SQLExec(string.Format(
                        "SELECT * FROM {0} WHERE [ANY] = {1} ",
                        DB.SQLDatabase("COMUNES", "EJERCICI"),
                        DB.SQLString(ejercicioSiguiente)),
                        ref _oDatosEjercicioSiguiente);
                }

                return _oDatosEjercicioSiguiente;
            }
        }

        /// <summary>
        /// Indica si los asientos de cierre pasaran los importes a la cotización actual.
        /// </summary>
        public bool _CierreUnicaDivisa { get { return _cierreEnUnaUnicaDivisa; } }

        /// <summary>
        /// Tipos de movimiento de los asientos que genera el proceso
        /// </summary>
        public override List<eTipoMovimientoAsiento> _TiposMovimientoAsiento
        {
            get
            {
                return new List<eTipoMovimientoAsiento>() { eTipoMovimientoAsiento.Regularizacion, eTipoMovimientoAsiento.Cierre };
            }
        }

        /// <summary>
        /// Cambios de las divisas diferentes a la divisa de la empresa
        /// </summary>
        public List<CambioCierre> _Cambios
        {
            get
            {
                return _oCambios.Where(loCambio => loCambio._CodigoDivisa != _cMonedaEmpresa).ToList();
            }
        }

        /// <summary>
        /// Asiento que se utiliza para generar los asientos de cierre
        /// </summary>
        private IAsientos _IAsiento
        {
            get
            {
                if (_oAsiento == null)
                {
                    _oAsiento = new Asientos();
                }

                return _oAsiento;
            }
            set
            {
                _oAsiento = value;
            }
        }

        /// <summary>
        /// Cuentas que han dado error
        /// </summary>
        private List<string> _CuentasError { get; set; } = new List<string>();


        /// <summary>
        /// Constructor
        /// </summary>
        public AsientoCierreRegularizacion() : base()
        {
            _ConceptoAsiento = "Asiento de regularización y cierre";
        }

        /// <summary>
        /// Lista de regularizacion que se enseñará en el formulario modal.
        /// </summary>
        public IEnumerable<SaldoCierre> ItemsRegularizacion
        {
            get
            {
                if (_lineasDeRegularizacion == null)
                {
                    CargarDatos();
                }

                return _lineasDeRegularizacion;
            }
            private set
            {
                _lineasDeRegularizacion = value.ToList();
            }
        }

        /// <summary>
        /// Lista de cierre que se enseñará en el formulario modal.
        /// </summary>
        public IEnumerable<SaldoCierre> ItemsCierre
        {
            get
            {
                if (_lineasDeCierre == null)
                {
                    CargarDatos();
                }

                return _lineasDeCierre;
            }
            private set
            {
                _lineasDeCierre = value.ToList();
            }
        }

        /// <summary>
        /// Reflejo del código de empresa de S50
        /// </summary>
        public string _Empresa { get { return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")); } }

        /// <summary>
        /// Ejercicio siguiente al ejercicio actual
        /// </summary>
        public string _SiguienteEjercicio { get { return (Convert.ToInt32(_ejercicioActual) + 1).ToString(); } }

        /// <summary>
        /// Fecha del asiento del cierre y regularización
        /// </summary>
        public override DateTime _FechaAsiento { get => PeriodoActual.PeriodoFin; set { } }

        /// <summary>
        /// Línea seleccionada de las lineas de regularización o de cierre.
        /// </summary>
        public SaldoCierre CurrentItem { get; set; }

        Dictionary<string, bool> _oEsCliente = new Dictionary<string, bool>();
        Dictionary<string, bool> _oEsProveedor = new Dictionary<string, bool>();

        /// <summary>
        /// Recupera de la circulacion el ejercicio actual
        /// </summary>
        private readonly string _ejercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Recupera de las variables cual es el código de cuenta que pondra en las diferencias de cambio positivas
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioPositivas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam", "768")).Substring(0, 3);
        /// <summary>
        /// Recupera de las variables cual es el código de cuenta que pondra en las diferencias de cambio negativas
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioNegativas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam", "668")).Substring(0, 3);
        /// <summary>
        /// Recupera la divisa predeterminada de la empresa.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Diccionario para evitar hacer llamadas en SQL para obtener el nombre de las cuentas
        /// </summary>
        private Dictionary<string, string> _oDicNombreCuentas = new Dictionary<string, string>();
        /// <summary>
        /// Guarda en memoria los asientos de diferencias de cambio
        /// </summary>
        private List<IAsientos> _oListAsientosDiferenciasGeneradosAnteriormente = new List<IAsientos>();
        /// <summary>
        /// Si es true comprueba que la suma de los grupos 8 y 9 dan 0 euros
        /// </summary>
        public bool _ValidarDescuadreSaldoGrupos8y9 = true;

        #region Asientos/Lineas leidas desde pantalla

        /// <summary>
        /// Contiene las lineas generadas por diferencia de cambio que son leidas por pantalla
        /// </summary>
        private List<IAsientosLinea> _oLinDiferenciasCambio = new List<IAsientosLinea>();
        /// <summary>
        /// Contiene los saldos virtuales leidos por pantalla
        /// </summary>
        private List<IAsientosLinea> _oLineasVirtuales = new List<IAsientosLinea>();

        #endregion
        #region Formularios

        /// <summary>
        /// Indica si se tiene que generar el asiento de cierre.
        /// En caso de no tenerlo que generar no se cambiará el mes actual del ejercicio.
        /// </summary>
        public bool _GenerarCierre { get; set; } = true;
        /// <summary>
        /// Indica si se tiene que generar el asiento de apertura
        /// </summary>
        public bool _GenerarApertura { get; set; } = true;
        /// <summary>
        /// Indica si se debe de realizar o no las diferencias de cambio en el asiento de cierre
        /// </summary>
        public bool _GenerarAsientoDiferenciasCambio { get; set; } = true;

        #endregion

        #region IAsientoCierre

        /// <summary>
        /// Realiza las validaciones previas a la generación del asiento.
        /// </summary>
        /// <returns>True si pasa todas las validaciones Falso de lo contrario.</returns>
        public override bool _Validar()
        {
            return SePuedeGenerar();
        }

        /// <summary>
        /// Indica si no hay datos en las lineas de cierre cargadas en la clase.
        /// </summary>
        /// <returns>true si no hay datos en el cierre falso de lo contrario.</returns>
        public bool _NoHayDatos()
        {
            return _lineasDeCierre == null || _lineasDeCierre.Count == 0;
        }

        /// <summary>
        /// Genera los asientos de cierre, regularización y apertura.
        /// En caso de no indicar que se generen los asientos de cierre o regularización quiere decir que se esta eliminando una apertura en el ejercicio siguiente.
        /// </summary>
        /// <returns></returns>
        public override bool _Generar(bool tlVerAsiento)
        {
            // Each run starts from an empty list of generated entries.
            // OperacionFallidaBorrarAsientos deletes whatever is in this list, so leftovers from a
            // previous run would be deleted too.
            _oAsientosGenerados.Clear();

            _MensajeError = string.Empty;

            if (!SePuedeGenerar())
            {
                return false;
            }

            if (!ObtenerConfirmacionDelUsuario())
            {
                return false;
            }

            // Despite its name, this flag holds overall success: true means no step has failed
            // yet. The && chains below stop any later entry from being created once an earlier one
            // fails.
            bool lbHayErroresDiferenciasCambio = true;

            if (_GenerarCierre)
            {
                // Months are opened before anything is deleted or posted into the closing period.
                // CerrarMeses closes them all again once regularization and closing are done,
                // whether or not those steps succeeded.
                AbrirMeses();

                if (_EliminarAsientosGeneradosAnteriormente)
                {
                    _ProcessBar?.InitGauge(0, 1, "Eliminado asientos anteriores");
                    // If any earlier entry cannot be deleted, the run stops before anything new is
                    // posted. The message lists the types of the entries left behind.
                    if (!_RemoveAsientosGeneradosAnteriormente())
                    {
                        List<IAsientos> loListaEliminacion = new List<IAsientos>();
                        loListaEliminacion.AddRange(_oListAsientosDiferenciasGeneradosAnteriormente);
                        loListaEliminacion.AddRange(_AsientosGeneradosAnteriormente);
                        _MensajeError = GetErrorEliminacionAsientos(loListaEliminacion);
                        CerrarMeses();
                        return false;
                    }

                    _ProcessBar?.UpdateGauge(1, "Eliminado asientos anteriores");
                }

                if (_GenerarAsientoDiferenciasCambio)
                {
                    _ProcessBar?.InitGauge(0, 1, "Generando diferencias de cambio");
                    lbHayErroresDiferenciasCambio = _GenerarDiferenciasCambio();
                    _ProcessBar?.UpdateGauge(1, "Generando diferencias de cambio");
                }

                _ProcessBar?.InitGauge(0, 1, "Recargando datos de cierre y regularización");
                // The balances are reloaded from the database after the difference entry is
                // posted, leaving out virtual lines. Regularization and closing then take in the
                // posted differences.
                CargarDatos(null, null, true);
                _ProcessBar?.UpdateGauge(1, "Recargando datos de cierre y regularización");

                if (_ProcessBar != null)
                {
                    _ProcessBar._SleepTime = 100;
                }

                // Regularization goes before closing. Both read the lists that CargarDatos just
                // refreshed.
                lbHayErroresDiferenciasCambio = lbHayErroresDiferenciasCambio && GenerarRegularizacion();
                lbHayErroresDiferenciasCambio = lbHayErroresDiferenciasCambio && GenerarCierre();

                CerrarMeses();

                // The opening entry is made only when the next year exists and has every account
                // with a balance. false here only skips the opening without setting an error
                // message.
                if (_GenerarApertura && _ValidaApertura(false))
                {
                    lbHayErroresDiferenciasCambio = lbHayErroresDiferenciasCambio && GenerarApertura();
                }

                // On failure this deletes every entry generated in this run, including the
                // difference entries and any opening entry already saved.
                FinalizarGeneracion(tlVerAsiento, lbHayErroresDiferenciasCambio);
            }

            // This returns true when no step failed. It also returns true when _GenerarCierre is
            // false and nothing was done, because the flag starts as true.
            return lbHayErroresDiferenciasCambio;
        }

        #endregion

        #region Privados DiferenciaDeCambio
        /// <summary>
        /// Genera la diferencia de cambio a través de instanciar la clase y llamando al método.
        /// </summary>
        /// <returns></returns>
        private bool _GenerarDiferenciasCambio()
        {
            bool lbResultado = true;
            ProcesoDiferenciasCambioSaldos loProcesoDiferenciasCambioSaldos;

            IEnumerable<IAsientosLinea> loLineas = new List<IAsientosLinea>();
            Dictionary<string, decimal> loDicCambios = new Dictionary<string, decimal>();

            List<string> lsCuentasClientes = new List<string>();
            List<string> lsCuentasProveedores = new List<string>();

            // Any closing rate the user changed is saved to the currency's rate table before the
            // difference process runs.
            _GuardaCotizacion();

            {
                loProcesoDiferenciasCambioSaldos = new ProcesoDiferenciasCambioSaldos();
                loProcesoDiferenciasCambioSaldos._MostrarAviso = false;
                loProcesoDiferenciasCambioSaldos._FechaProceso = _FechaAsiento;
                loProcesoDiferenciasCambioSaldos._CambiosPredefinidos = _oCambios;
                loProcesoDiferenciasCambioSaldos._TipoOrigen = OrigenEjecucionProcesoDiferenciasCambio.Cierre;

                // Only foreign-currency client and supplier accounts from the closing lines are
                // sent to the difference process.
                lsCuentasClientes = _lineasDeCierre.Where(loLin => loLin.Divisa != _cMonedaEmpresa && loLin.EsCuentaDeCliente()).Select(loLin => loLin.Cuenta).Distinct().ToList();
                lsCuentasProveedores = _lineasDeCierre.Where(loLin => loLin.Divisa != _cMonedaEmpresa && loLin.EsCuentaDeProveedor()).Select(loLin => loLin.Cuenta).Distinct().ToList();

                loProcesoDiferenciasCambioSaldos._CuentasCierreCliente = lsCuentasClientes;
                loProcesoDiferenciasCambioSaldos._CuentasCierreProveedor = lsCuentasProveedores;

                // Entries from the difference process are added to the generated list only after
                // both _Process and _Generar succeed. The method returns true in any case, so a
                // failure here does not stop the closing.
                if (loProcesoDiferenciasCambioSaldos._Process())
                {
                    if (loProcesoDiferenciasCambioSaldos._Generar(OrigenEjecucionProcesoDiferenciasCambio.Cierre))
                    {
                        foreach (IAsientos loAsiento in loProcesoDiferenciasCambioSaldos._AsientosGenerados)
                        {

                            _oAsientosGenerados.Add(new AsientoCierreGenerado(loAsiento) { Descripcion = "Asiento por diferencias de cambio en cierre" });
                        }
                    }
                }
            }
           

            return lbResultado;
        }

        /// <summary>
        /// Generar el asiento de diferencias de cambio a partir de una lista de cuentas.
        /// </summary>
        /// <param name="toListado"></param>
        /// <param name="toProceso"></param>
        /// <param name="toCuentas"></param>
        private bool _GenerarDiferenciasCambio(DiferenciasCambio toListado, ProcesoDiferenciasCambio toProceso, List<string> toCuentas)
        {
            DataTable ldtDatosDiferenciasCambio;
            bool lbResultado = toListado != null && toProceso != null;

            if (!(toListado == null || toProceso == null))
            {
                if (toCuentas != null && toCuentas.Count > 0)
                {

                    toListado._FechaProceso = _FechaAsiento;
                    toListado._Totalizar = false;
                    toListado._Cuentas = toCuentas;

                    ldtDatosDiferenciasCambio = toListado._DataTable();

                    if (ldtDatosDiferenciasCambio.Rows.Count > 0)
                    {
                        if (lbResultado = toProceso._Generar(_FechaAsiento, ldtDatosDiferenciasCambio, OrigenEjecucionProcesoDiferenciasCambio.Cierre))
                        {
                            foreach (IAsientos loAsiento in toProceso._AsientosGenerados)
                            {
                                _oAsientosGenerados.Add(new AsientoCierreGenerado(loAsiento) { Descripcion = "Asiento por diferencias de cambio en cierre" });
                            }
                        }

                    }
                }
            }

            return lbResultado;
        }

        /// <summary>
        /// Calcula la lineas del asiento de diferencias de cambio
        /// </summary>
        /// <returns>IEnumerable<IAsientosLinea> Con las lineas del asiento de diferencias</returns>
        private List<IAsientosLinea> _CalcularAsientoDiferenciasCambio(DataTable lineasCierre)
        {
            List<string> lsCuentasClientes;
            List<string> lsCuentasProveedores;

            ProcesoDiferenciasCambioSaldos loProcesoDiferenciasCambioSaldos;

            List<IAsientosLinea> lsLineasDiferenciasCambio = new List<IAsientosLinea>();

            if (_GenerarAsientoDiferenciasCambio)
            {
                _ProcessBar?.UpdateGauge(20, "Calculando diferencias de cambio");

                // Groups the foreign-currency rows by account and currency to find which ones are
                // client or supplier accounts. _EsCliente and _EsProveedor cache their answers per
                // account.
                var loDatosAgrupados = lineasCierre.AsEnumerable().Where(loRow => Convert.ToString(loRow["divisa"]) != _cMonedaEmpresa)
                    .GroupBy(loRow => new { Cuenta = Convert.ToString(loRow["codigo"]), Divisa = Convert.ToString(loRow["divisa"]) })
                        .Select(g => new
                        {
                            g.Key.Cuenta,
                            g.Key.Divisa,
                            EsCuentaCliente = _EsCliente(g.Key.Cuenta),
                            EsCuentaProveedor = _EsProveedor(g.Key.Cuenta)
                        });


                lsCuentasClientes = loDatosAgrupados.Where(loLin => loLin.EsCuentaCliente).Select(loLin => loLin.Cuenta).Distinct().ToList();
                lsCuentasProveedores = loDatosAgrupados.Where(loLin => loLin.EsCuentaProveedor).Select(loLin => loLin.Cuenta).Distinct().ToList();
                loProcesoDiferenciasCambioSaldos = new ProcesoDiferenciasCambioSaldos();
                loProcesoDiferenciasCambioSaldos._MostrarAviso = false;
                lsLineasDiferenciasCambio.AddRange(_CalcularAsientoDiferenciasCambio(loProcesoDiferenciasCambioSaldos, lsCuentasClientes, lsCuentasProveedores));
                _ProcessBar?.UpdateGauge(70, "Calculando diferencias de cambio");
            }

            return lsLineasDiferenciasCambio;

        }

        private IEnumerable<IAsientosLinea> _CalcularAsientoDiferenciasCambio(ProcesoDiferenciasCambioSaldos toProceso, List<string> toCuentasCliente, List<string> toCuentasProveedor)
        {
            List<IAsientosLinea> lsLineasDiferenciasCambio = new List<IAsientosLinea>();

            ProcesoDiferenciasCambioSaldos.ProcesoDiferenciasCambioResult loResultado = null;

            if (toProceso != null)
            {
                toProceso._FechaProceso = _FechaAsiento;
                toProceso._CambiosPredefinidos = _oCambios;
                toProceso._CuentasCierreCliente = toCuentasCliente;
                toProceso._CuentasCierreProveedor = toCuentasProveedor;

                toProceso._TipoOrigen = OrigenEjecucionProcesoDiferenciasCambio.Cierre;

                if (toProceso._Process())
                {
                    lsLineasDiferenciasCambio.AddRange(toProceso._ObtenerLineas());

                    // Only the saldos process result is read. Rows flagged with error mark
                    // accounts whose difference could not be calculated. _ObtenerSaldosCierre
                    // later shows those accounts with ErrorDiferencias.
                    loResultado = toProceso._ListaResultados?.Where(loRow => loRow._Proceso is ProcesoDiferenciasCambioSaldos).FirstOrDefault();

                    if (loResultado != null)
                    {
                        if (loResultado._Data != null)
                        {
                            _CuentasError = loResultado._Data.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["error"])).Select(loRow => Convert.ToString(loRow["cuenta"])).ToList();
                        }
                    }
                }


            }

            return lsLineasDiferenciasCambio;
        }

        /// <summary>
        /// Calcula la diferencia de cambio pasandole una lista de cuentas, un listado y su proceso asociado.
        /// </summary>
        /// <param name="toListado"></param>
        /// <param name="toProceso"></param>
        /// <param name="toCuentas"></param>
        private List<IAsientosLinea> _CalcularAsientoDiferenciasCambio(DiferenciasCambio toListado, ProcesoDiferenciasCambio toProceso, List<string> toCuentas)
        {
            DataTable ldtDatosDiferenciasCambio;

            List<IAsientosLinea> lsLineasDiferenciasCambio = new List<IAsientosLinea>();

            Dictionary<string, decimal> loDicCambios = new Dictionary<string, decimal>();

            if (toListado != null && toProceso != null)
            {
                if (toCuentas != null && toCuentas.Count > 0)
                {
                    toListado._FechaProceso = _FechaAsiento;
                    toListado._Totalizar = false;
                    toListado._Cuentas = toCuentas;

                    // ToDictionary throws if two entries share a currency code. _ObtenerCambios
                    // makes one entry per currency, so codes are unique there.
                    loDicCambios = _oCambios.Select(loCambio => loCambio).ToDictionary(a => a._CodigoDivisa, a => a._CambioCierre);

                    toListado._CambiosPredefinidos = loDicCambios;

                    ldtDatosDiferenciasCambio = toListado._DataTable();

                    if (ldtDatosDiferenciasCambio.Rows.Count > 0)
                    {
                        // From the calculated entry, only the lines on the positive and negative
                        // exchange-difference accounts are kept. Those accounts are matched by the
                        // first three characters of wc_difposcam or wc_difnegcam, which default to
                        // 768 and 668.
                        List<IAsientosLinea> loLineasDiferenciasCambio = toProceso._ObtenerAsiento(_FechaAsiento, ldtDatosDiferenciasCambio, OrigenEjecucionProcesoDiferenciasCambio.Cierre)._Lineas
                            .Where(loLin => loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioNegativas) || loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioPositivas)).ToList();

                        lsLineasDiferenciasCambio.AddRange(loLineasDiferenciasCambio);
                    }
                }
            }

            return lsLineasDiferenciasCambio;
        }

        /// <summary>
        /// En caso de haber marcado la actualización de divisas antes del cierre se actualiza la cotizacion en sage 50.
        /// </summary>
        private void _GuardaCotizacion()
        {
            // Only rates that differ from the quoted rate are written back, each one at the
            // closing date.
            _oCambios.Where(loCambio => loCambio._CambioCierre != loCambio._CambioCotizacion).ToList().ForEach(f => { f._ActualizaDivisa(); });
        }

        #endregion
        #region Privados

        /// <summary>
        /// Genera el mensaje de error por asientos que no han podido ser eliminados
        /// </summary>
        /// <param name="toAsientos">Lista de asientos que no han podido ser eliminados</param>
        /// <returns></returns>
        private string GetErrorEliminacionAsientos(List<IAsientos> toAsientos)
        {
            string cError = "";
            List<string> lsTextoErrores = new List<string>();

            if (toAsientos.Count > 0)
            {
                // Sorting by type puts the distinct descriptions in descending type order. The
                // last one is joined with "y", and the rest with commas.
                toAsientos = toAsientos.OrderByDescending(loAsiento => loAsiento._Tipo).ToList();

                foreach (string lcStr in toAsientos.Select(loAsiento => loAsiento._Tipo).Distinct().ToList())
                {
                    if (Enum.TryParse(lcStr, out eTipoMovimientoAsiento eTipoMov))
                    {
                        lsTextoErrores.Add(eTipoMov.__GetDescription().ToLower());
                    }
                }

                if (lsTextoErrores.Count > 1)
                {
                    cError = lsTextoErrores.Last();
                    lsTextoErrores.RemoveAt(lsTextoErrores.Count - 1);
                    cError = string.Join(", ", lsTextoErrores) + " y " + cError;
                    cError = "Los asientos de " + cError + " generados anteriormente no se han podido eliminar.";
                }
                else if (lsTextoErrores.Count == 1)
                {
                    cError = "El asiento de " + lsTextoErrores.First() + " generado anteriormente no se ha podido eliminar.";
                }
            }

            return cError;
        }

        /// <summary>
        /// Carga los asientos generados anterioremente y carga los asientos de diferencias de cambio
        /// </summary>
        /// <returns></returns>
        protected override List<IAsientos> _GetAsientosGeneradosAnteriormente()
        {
            // Difference entries are looked up only when regular closing entries exist. Otherwise
            // the earlier difference list stays as it was.
            List<IAsientos> loLista = base._GetAsientosGeneradosAnteriormente();

            if (loLista.Count > 0)
            {
                string lcWhereTipoMov = string.Format(" AND (TIPO_MOV = '{0}' OR TIPO_MOV = '{1}')",
                          Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCierreCobro),
                          Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCierrePago));

                _oListAsientosDiferenciasGeneradosAnteriormente = _CargaAsientos(lcWhereTipoMov);
            }

            return loLista;
        }

        /// <summary>
        /// Si se ha marcado la opción de eliminar los asientos anteriores se eliminaran los asientos generados anteriormente.
        /// </summary>
        protected override bool _RemoveAsientosGeneradosAnteriormente()
        {
            List<IAsientos> foListTemporal = new List<IAsientos>();

            // The base method's return value is ignored. Success is checked below against
            // _AsientosGeneradosAnteriormente.
            base._RemoveAsientosGeneradosAnteriormente();

            foreach (IAsientos loAsiento in _oListAsientosDiferenciasGeneradosAnteriormente)
            {
                if (!loAsiento._Delete())
                {
                    _MensajeError = loAsiento._Mensaje_Error;
                    foListTemporal.Add(loAsiento);
                }
            }

            // After this, the list keeps only the difference entries that failed to delete, so the
            // error message can name them.
            _oListAsientosDiferenciasGeneradosAnteriormente.Clear();
            _oListAsientosDiferenciasGeneradosAnteriormente.AddRange(foListTemporal);

            if (_oListAsientosDiferenciasGeneradosAnteriormente.Count == 0)
            {
                // The closing-difference undo step runs only when every earlier difference entry
                // was deleted.
                AsientoCierreDeshacer._DeshacerDiferenciasCambioCierre();
            }

            return _AsientosGeneradosAnteriormente.Count == 0 && _oListAsientosDiferenciasGeneradosAnteriormente.Count == 0;
        }

        /// <summary>
        /// Descarga y vuelve a cargar los datos.
        /// Útil si se generan otros asientos relacionados al cierre y se necesita que el asiento de cierre vuelva a descargar sus datos.
        /// </summary>
        public void Reload()
        {
            Inicializar();
            CargarDatos();
        }

        /// <summary>
        /// Inicializa los datos para poder volverlos a cargar.
        /// </summary>
        public void Inicializar()
        {
            _oAsiento = null;
            _lineasDeCierre = null;
            _lineasDeRegularizacion = null;
            _oCambios = null;
            _Clear();
        }

        /// <summary>
        /// Indica si se tiene que generar el asiento de cierre y realiza la generación.
        /// </summary>
        /// <returns>true en caso de generar correctamente el asiento falso de lo contrario.</returns>
        private bool GenerarCierre()
        {
            // Any existing closing entry for the year is deleted before the new one is created, so
            // at most one remains.
            if (Asientos.ContieneAsientoCierre(_ejercicioActual).GetValueOrDefault())
            {
                Asientos.DeleteAsientoCierre(_ejercicioActual);
            }

            return CrearNuevoAsiento(_lineasDeCierre, "ASIENTO DE CIERRE", TipoAsientoCierre.cierre);
        }

        /// <summary>
        /// Genera el asiento de apertura del ejercicio siguiente
        /// </summary>
        /// <returns></returns>
        private bool GenerarApertura()
        {
            brinoria.functions.Clases.CambioEjercicio loCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
            // Switches to the next year to post the opening entry. _Restablecer switches back
            // afterwards, whether or not the opening succeeded.
            loCambioEjercicio._Cambiar(_SiguienteEjercicio);
            bool loResult = true;

            AsientoApertura loAsientoApertura = new AsientoApertura();

            _ProcessBar?.InitGauge(0, 2, string.Format("Generando asiento de apertura ({0})", _SiguienteEjercicio));

            // The closing lines are passed with the total line first and the rest in account
            // order.
            using (ResultadoOperacion loResultado = loAsientoApertura.CrearAsientoApertura(_SiguienteEjercicio, _lineasDeCierre.OrderByDescending(l => l.EsUnTotal).ThenBy(l => l.Cuenta).ToList()))
            {
                _ProcessBar?.UpdateGauge(1, string.Format("Generando asiento de apertura ({0})", _SiguienteEjercicio));
                loResult = loResultado.Resultado;
                if (!loResultado.Resultado)
                {
                    _MensajeError = loResultado.Mensaje;
                }
                else
                {
                    if (loResultado.Datos != null && loResultado.Datos is IEnumerable<AsientoCierreGenerado>)
                    {
                        _oAsientosGenerados.AddRange((IEnumerable<AsientoCierreGenerado>)loResultado.Datos);
                    }
                }
            }

            _ProcessBar?.UpdateGauge(2, string.Format("Generando asiento de apertura ({0})", _SiguienteEjercicio));

            loCambioEjercicio._Restablecer();

            return loResult;
        }

        /// <summary>
        /// Indica si se tiene que generar el asiento de regularización y realiza la generación.
        /// </summary>
        /// <returns>true en caso de generar correctamente el asiento falso de lo contrario.</returns>
        private bool GenerarRegularizacion()
        {
            // Any existing regularization entry for the year is deleted before the new one is
            // created, so at most one remains.
            if (Asientos.ContieneAsientoRegularizacion(_ejercicioActual).GetValueOrDefault())
            {
                Asientos.DeleteAsientoRegularizacion(_ejercicioActual);
            }

            return CrearNuevoAsiento(_lineasDeRegularizacion, "ASIENTO DE REGULARIZACIÓN", TipoAsientoCierre.regularizacion);
        }


        /// <summary>
        /// Devuelve una cadena indicando todos los asientos que van a ser eliminados.
        /// </summary>
        /// <returns>cadena con la lista de los asientos que van a ser eliminados.</returns>
        public override string _ObtenerCadenaConfirmacion()
        {
            string lcAsientos;
            bool lcExisteEjercicioPosterior = ExisteEjercicioPosterior();

            lcAsientos = base._ObtenerCadenaConfirmacion();

            if (_oListAsientosDiferenciasGeneradosAnteriormente.Count > 0)
            {
                lcAsientos += "- " + AsientoTipoMov.DiferenciasCambioCierreCobro.__GetDescription() + Environment.NewLine;
            }

            if (_GenerarApertura)
            {
                if (lcExisteEjercicioPosterior)
                {
                    if (Asientos.ContieneAsientoApertura(_SiguienteEjercicio).GetValueOrDefault())
                    {
                        lcAsientos = lcAsientos + "- Apertura en el ejercicio " + _SiguienteEjercicio + Environment.NewLine;
                    }
                }
            }

            return lcAsientos;
        }

        /// <summary>
        /// Pregunta al usuario si desea eliminar los asientos generados anteriormente.
        /// </summary>
        /// <returns>true en caso de aceptar, false de lo contrario.</returns>
        private bool ObtenerConfirmacionDelUsuario()
        {
            bool continuar = true;

            if (!_EliminarAsientosGeneradosAnteriormente)
            {
                bool existeAsientoCierre = Asientos.ContieneAsientoCierre(_ejercicioActual).GetValueOrDefault();
                bool existeAsientoRegularizacion = Asientos.ContieneAsientoRegularizacion(_ejercicioActual).GetValueOrDefault();
                bool lbExisteApertura = false;

                // lbExisteApertura is always false here, so only the closing and regularization
                // entries can trigger this question.
                if (existeAsientoCierre || existeAsientoRegularizacion || lbExisteApertura)
                {
                    continuar = FUNCTIONS._MessageBox(
                        "Se ha detectado que: " + Environment.NewLine +
                        (existeAsientoRegularizacion ? "Existe asiento de regularización " + Environment.NewLine : "") +
                        (existeAsientoCierre ? "Existe asiento de cierre " + Environment.NewLine : "") +
                        (lbExisteApertura ? "Existe asiento de apertura en el ejercicio " + _SiguienteEjercicio + " " + Environment.NewLine : "") +
                        Environment.NewLine + "El proceso eliminará dichos asientos y los volverá a crear. ¿Desea continuar con la generación?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "") == DialogResult.Yes;
                }
            }

            return continuar;
        }

        /// <summary>
        /// Indica si existe el ejercicio siguiente
        /// </summary>
        /// <returns></returns>
        private bool ExisteEjercicioPosterior()
        {
            return Periodos.Instancia.ExisteEjercicioPosteriorAl(_ejercicioActual);
        }

        /// <summary>
        /// Indica si dadas las lineas pasadas como parámetro se puede generar el asiento
        /// y las lineas de regularización y cierre.
        /// </summary>
        /// <returns>true en caso de generar correctamente el asiento falso de lo contrario.</returns>
        private bool SePuedeGenerar()
        {
            _MensajeError = "";
            _ControlErrors.Clear();

            // With no closing lines at all, no entry can be made. This check comes first, so the
            // messages below never overwrite it.
            if (_lineasDeCierre == null || _lineasDeCierre.Count == 0)
            {
                _MensajeError = "No hay datos para generar un asiento. ";
                return false;
            }

            if (!_GenerarCierre && !_GenerarApertura)
            {
                _MensajeError = "Se ha desmarcado la generación de asientos.";
                return false;
            }

            if (EW_GLOBAL._Empresa._EsConsolidada)
            {
                _MensajeError = "No se permite la generación de asientos de cierre desde empresas consolidadas.";
                return false;
            }

            int lnLongCuentas = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            List<string> lcCuentas = _ValidaLongitudCuentas(lnLongCuentas);

            if (lcCuentas.Count > 0)
            {
                _MensajeError = "Se ha detectado en el cierre cuentas que no tienen la longitud correcta (" + lnLongCuentas + ")." + Environment.NewLine +
                    String.Join(",", lcCuentas);

                return false;
            }

            // An opening needs the closing entry, so asking for the opening alone is refused.
            if (!_GenerarCierre && _GenerarApertura)
            {
                _MensajeError = "No se generará asiento de apertura en el ejercicio " + _SiguienteEjercicio +
                    " porque se ha elegido no generar asientos de regularización y cierre.";
                return false;
            }

            int asientosDescuadrados;
            // Any entry whose debits and credits differ after rounding to wn_decimales stops the
            // closing.
            if (HayAsientosDescuadrados(out asientosDescuadrados))
            {
                string asientos;
                if (asientosDescuadrados == 1)
                {
                    asientos = "Se ha encontrado 1 asiento descuadrado, imposible realizar el asiento de cierre. ";
                }
                else
                {
                    asientos = string.Format("Se han encontrado {0} asientos descuadrados, imposible realizar el asiento de cierre. ",
                        asientosDescuadrados);
                }

                _MensajeError = asientos + "Utilice la opción de revisión de asientos para comprobar los posibles errores.";
                return false;
            }

            if (HayDescuadreSaldoGrupos8y9())
            {
                _MensajeError = "Se han encontrado cuentas de los grupos 8 y 9 con saldo diferente a 0 y es necesario realizar el cierre de dichas cuentas. ";
                _ControlErrors.Add("SaldosGrupo8y9", _MensajeError);

                return false;
            }

            // Here the result is ignored. The call only sets _MensajeError when the opening cannot
            // be made, as a warning, and validation still returns true.
            if (_GenerarApertura)
            {
                _ValidaApertura();
            }

            return true;
        }

        /// <summary>
        /// Valida con que cuentas pueden dar error en la apertura
        /// </summary>
        /// <returns>Lista de cuentas que pueden dar error.</returns> 
        private List<string> _ValidaLongitudCuentas(int tnLen)
        {
            // Lines are compared after trimming the account code against wn_digitos. The total
            // line uses wc_perdi as its account code and is checked as well.
            return _lineasDeCierre.Where(loSaldoCierre => loSaldoCierre.Cuenta.Trim().Length != tnLen).Select(loSaldoCierre => loSaldoCierre.Cuenta).Distinct().ToList();
        }

        /// <summary>
        /// Valida que se pueda llevar a cabo la apertura del ejercicio siguiente.
        /// </summary>
        /// <returns>false en caso de no pasar la validación true de lo contrario.</returns>   
        private bool _ValidaApertura(bool tlMostrarMensaje = true)
        {
            if (!ExisteEjercicioPosterior())
            {
                if (tlMostrarMensaje)
                {
                    _MensajeError = "No se generará asiento de apertura en el ejercicio " + _SiguienteEjercicio +
                    " debido a que el ejercicio " + _SiguienteEjercicio + " todavía no ha sido creado.";
                }

                return false;
            }

            DataTable loCuentasErrores = _ValidarCuentasPorEjercicio();

            if (loCuentasErrores.Rows.Count > 0)
            {
                var loCuentaError = loCuentasErrores.AsEnumerable()
                    .Select(loRow => Convert.ToString(loRow["CODIGO"]).Trim()).Distinct().ToList();

                if (tlMostrarMensaje)
                {
                    _MensajeError = String.Format("No se generará asiento de apertura en el ejercicio {3} porque " +
                      "hay cuentas del ejercicio {0} ({2}) necesarias para la apertura que no existen en el ejercicio {1}." +
                      "{4}{4}Antes de crear la apertura debe traspasar dichas cuentas en el ejercicio {1}.",
                      DB.Ejercicio_EW,
                      _SiguienteEjercicio,
                      String.Join(", ", loCuentaError),
                      _SiguienteEjercicio,
                      Environment.NewLine);
                }

                return false;
            }

            return true;
        }
        /// <summary>
        /// Obtiene la lista de cuentas con errores para la generación del asiento de apertura en el ejercicio siguiente.
        /// </summary>
        /// <returns>Lista de cuentas que pueden dar error en la apertura</returns>
        private DataTable _ValidarCuentasPorEjercicio()
        {
            string lcSqlEjercicioSig;

            DataTable ldtDatos = new DataTable();

            if (_ConfigEjercicioSiguiente != null && _ConfigEjercicioSiguiente.Rows.Count > 0)
            {
                lcSqlEjercicioSig = Convert.ToString(_ConfigEjercicioSiguiente.Rows[0]["CONEXION"]);

                // Finds accounts with a nonzero currency balance in the current period that are
                // missing from the next year's CUENTAS table. CONEXION gives the next year's
                // database. Regularization and closing entries (tipo 2 and 3) are left out.
                DB.SQLExec(
                    String.Format("SELECT CODIGO FROM {0} INNER JOIN ", DB.SQLDatabase("GESTION", "CUENTAS")) +
                    String.Format("(SELECT CUENTA FROM {0} asi " +
                    "WHERE EMPRESA = {1} AND {2} AND asi.tipo != '2' AND asi.tipo != '3'  " +
                    "GROUP BY CUENTA HAVING SUM(asi.debediv) - SUM(asi.haberDiv) <> 0) e " +
                    "ON e.CUENTA = CODIGO ",
                    DB.SQLDatabase("GESTION", "ASIENTOS"),
                    DB.SQLString(_Empresa),
                    PeriodoActual.ToFilterString("asi.", "fecha")) +
                    String.Format("WHERE CUENTA NOT IN (SELECT CODIGO FROM {0})",
                    DB.SQLDatabaseReal(lcSqlEjercicioSig, "CUENTAS")), ref ldtDatos);
            }

            return ldtDatos;
        }

        /// <summary>
        /// Comprueba si los grupos 8 y 9 no estan en 0 euros.
        /// </summary>
        /// <returns></returns>
        private bool HayDescuadreSaldoGrupos8y9()
        {
            if (_ValidarDescuadreSaldoGrupos8y9)
            {
                DataTable loDtResutaldo8y9 = new DataTable();
                
                string groupAccountBalance = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo8"));
                string resultGroup = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo9"));

                // The first character of wc_grupo8 and wc_grupo9 is used as the group prefix. "8"
                // or "9" is the default when the variable is blank.
                groupAccountBalance = string.IsNullOrEmpty(groupAccountBalance.Trim()) ? "8" : groupAccountBalance.Substring(0, 1);
                resultGroup = string.IsNullOrEmpty(resultGroup.Trim()) ? "9" : resultGroup.Substring(0, 1);

                // Comprueba que la suma de Saldo de las cuentas del grupo 8 y grupo 9 sea 0 euros
                if (DB.SQLExec(string.Format(
                    "SELECT sum(debe), sum(haber) from {0} WHERE empresa= {1} AND (cuenta like '{2}%' OR cuenta like '{3}%') HAVING sum(debe) <> sum(haber)",
                    DB.SQLDatabase("GESTION", "ASIENTOS"),
                    DB.SQLString(_Empresa),
                    groupAccountBalance,
                    resultGroup),
                    ref loDtResutaldo8y9))
                {
                    // En caso de haber 1 resultado habria descuadre
                    return loDtResutaldo8y9.Rows.Count > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Indica si hay asientos descuadrados
        /// </summary>
        /// <param name="asientosDescuadrados">Indica el número de asientos con errores</param>
        /// <returns>true Si hay asientos descuadrados</returns>
        private bool HayAsientosDescuadrados(out int asientosDescuadrados)
        {
            asientosDescuadrados = 0;
            bool toret = false;

            DataTable asientosDescuadradosTable = new DataTable();
            DB.SQLExec(
                "SELECT numero, MAX(fecha) as fecha, ABS(SUM(DEBE)-SUM(HABER)) as saldo " +
                "FROM " + DB.SQLDatabase("Gestion", "Asientos") + " WHERE empresa= " + DB.SQLString(_Empresa) + " GROUP BY numero" +
                string.Format(
                " HAVING ROUND( ABS(SUM(DEBE)-SUM(HABER)), {0}) > 0.00",
                Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))),
                ref asientosDescuadradosTable);

            if (asientosDescuadradosTable != null && asientosDescuadradosTable.Rows.Count > 0)
            {
                toret = true;
                asientosDescuadrados = asientosDescuadradosTable.Rows.Count;
            }

            return toret;
        }

        /// <summary>
        /// Carga los datos del cierre añadiendo las lineas virtuales pasadas como parámetro.
        /// </summary>
        /// <param name="toLinasVirtuales">Lineas guardadas en un asiento no grabado</param>
        /// <returns>true</returns>
        public override bool _CargarDatosVirtuales(List<IAsientosLinea> toLinasVirtuales)
        {
            _oLineasVirtuales = toLinasVirtuales;
            CargarDatos(_oLineasVirtuales, _oLinDiferenciasCambio, false);
            return true;
        }

        /// <summary>
        /// Vuelve a cargar los datos recalculando las diferencias de cambio.
        /// </summary>
        /// <returns>true</returns>
        public bool _RefescarDatosCambios()
        {
            _ProcessBar?.InitGauge(10, 100, "Recalculando datos");
            CargarDatos(_oLineasVirtuales, null, false);
            _ProcessBar?.UpdateGauge(100, "Recalculando datos");
            return true;
        }

        /// <summary>
        /// Carga datos en la clase con los valores de regularización y de cierre
        /// </summary>
        /// <param name="toLineasVirtuales">Lineas guardadas en un asiento no gradado</param>
        /// <param name="toLineasVirtualesCambios">Lineas de diferencias de cambio</param>
        /// <param name="tlRecargaSinLineasVirtuales">Si es true no carga los datos virtuales</param>
        private void CargarDatos(List<IAsientosLinea> toLineasVirtuales = null, List<IAsientosLinea> toLineasVirtualesCambios = null, bool tlRecargaSinLineasVirtuales = false)
        {
            List<SaldoCierre> loListaDeSaldoCierres = _ObtenerSaldosCierre(toLineasVirtuales, toLineasVirtualesCambios, tlRecargaSinLineasVirtuales);
            _Distribuye(loListaDeSaldoCierres);
        }

        /// <summary>
        /// Indica si hay un asiento de cierre
        /// </summary>
        /// <returns></returns>
        public override bool _ValidarFormulario()
        {
            DataTable foDatos = new DataTable();

            // A closing entry posted in a foreign currency in this period blocks the form.
            if (DB.SQLExec(string.Format("SELECT asi.CUENTA FROM {0} asi WHERE asi.empresa = {1} AND {2} AND asi.tipo = {3} AND DIVISA <> {4}",
                DB.SQLDatabase("GESTION", "ASIENTOS"), DB.SQLString(_Empresa), PeriodoActual.ToFilterString("asi.", "fecha"),
                Convert.ToInt32(eTipoMovimientoAsiento.Cierre), DB.SQLString(EW_GLOBAL._GetVariable("wc_moneda"))), ref foDatos)
                && foDatos.Rows.Count > 0)
            {
                _MensajeError = "Ya existe un asiento de cierre. Para modificar el cierre primero debe deshacer el cierre actual.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Distribuye los saldos pasados como parámetro en los atributos para separar lineasderegularización
        /// 
        /// </summary>
        /// <param name="lineasCierre"></param>
        private void _Distribuye(List<SaldoCierre> lineasCierre)
        {
            // Purchase and sales accounts go to regularization, and every other account goes to
            // closing. Each list gets its own total line when it is not empty.
            List<SaldoCierre> regularizacion =
                lineasCierre.Where(
                    l =>
                        l.EsCuentaDeCompraVenta())
                            .ToList();

            regularizacion = CalculaTotales(regularizacion);
            _lineasDeRegularizacion = regularizacion;

            List<SaldoCierre> cierre =
                lineasCierre
                    .Where(
                        l =>
                            !l.EsCuentaDeCompraVenta())
                                .ToList();

            cierre = CalculaTotales(cierre);
            _lineasDeCierre = cierre;
        }

        /// <summary>
        /// Recibe un datatable y recorre cada uno de los registros para detectar las divisas que hay y poder calcular la diferencia de cambio
        /// </summary>
        /// <param name="loDt">Datatable con los datos a recorrer</param>
        /// <returns>Lista con los cambios que tendran que realizarse</returns>
        private List<CambioCierre> _ObtenerCambios(DataTable loDt)
        {
            Divisa loDivisa;
            List<CambioCierre> foLista = new List<CambioCierre>();

            var loGrupo = loDt.AsEnumerable().GroupBy(loRow => new { Divisa = Convert.ToString(loRow["divisa"]) }).Select(g => new{
                    g.Key.Divisa,
                    Rows = g.ToList(),
                    DivisaEmpresa = g.Key.Divisa == _cMonedaEmpresa
                });

            // Rates are made when more than one currency appears, or when the only currency is a
            // foreign one. If only the company currency appears, the list is empty, so _Cambios
            // stays empty and no difference lines are calculated.
            if (loGrupo.Count() > 1 || (loGrupo.Count() == 1 && !loGrupo.First().DivisaEmpresa))
            {
                foreach (var loCambio in loGrupo)
                {
                    loDivisa = new Divisa(Convert.ToString(loCambio.Divisa));
                    // One entry is made per currency, including the company currency when others
                    // are present. _Cambios filters the company currency out for display.
                    foLista.Add(new CambioCierre(loDivisa, _FechaAsiento));
                }
            }

            return foLista;
        }

        /// <summary>
        /// Obtiene los datos del cierre en un objeto.
        /// </summary>
        /// <returns>Objeto con los datos del cierre.</returns>
        private List<SaldoCierre> _ObtenerSaldosCierre(List<IAsientosLinea> toLineasVirtuales = null, List<IAsientosLinea> toLineasVirtualesCambios = null, bool tlRecargaSinLineasVirtuales = false)
        {
            DataTable dtDatos = new DataTable();
            DataTable dtErrores = new DataTable();
            List<SaldoCierre> lista = new List<SaldoCierre>();

            // With wl_asicierrediv set, every row is read in the company currency with its company
            // amounts. Otherwise the row's own currency is used, and company-currency rows take
            // debe/haber in place of debediv/haberdiv.
            string _cDivisa = (this._cierreEnUnaUnicaDivisa == true) ? "'" + _cMonedaEmpresa + "' as divisa " : " asi.divisa ";
            string _cDEBEDIV = (this._cierreEnUnaUnicaDivisa == true) ? " asi.debe " : DB.SQLIif("asi.divisa = '" + _cMonedaEmpresa + "' ", " asi.debe ", " asi.debediv ");
            string _cHABERDIV = (this._cierreEnUnaUnicaDivisa == true) ? " asi.haber" : DB.SQLIif("asi.divisa = '" + _cMonedaEmpresa + "' ", " asi.haber", " asi.haberdiv ");

            // Entries of tipo '2' and '3' are left out. ObtenerNuevoAsiento gives those tipos to
            // the regularization and closing entries, so a rerun does not include its own earlier
            // output.
            DB.SQLExec(string.Format(
                "SELECT asi.cuenta as codigo, cue.nombre as nombre, {1}, asi.debe as debe, {2} as debediv, asi.haber as haber, {3} as haberdiv, div.nombre as nombredivisa, div.simbolo, div.abrev, asi.tipo_mov FROM {0} cue ",
                DB.SQLDatabase("GESTION", "CUENTAS"), _cDivisa, _cDEBEDIV, _cHABERDIV) +
                String.Format(" LEFT JOIN {0} asi ON cue.codigo = asi.cuenta ", DB.SQLDatabase("GESTION", "ASIENTOS")) +
                String.Format(" LEFT JOIN {0} div ON div.codigo = asi.divisa ", DB.SQLDatabase("GESTION", "MONEDA")) +
                String.Format(" WHERE asi.empresa = {0} AND {1} AND asi.tipo != '2' AND asi.tipo != '3' ",
                DB.SQLString(_Empresa),
                PeriodoActual.ToFilterString("asi.", "fecha")),
                ref dtDatos);


            if (!_cierreEnUnaUnicaDivisa)
            {
                // When posting in several currencies, the rows that come from earlier
                // exchange-difference entries are picked out. This covers client, supplier and
                // bank accounts matched by tipo_mov.
                List<DataRow> loDataRowsDivisas = dtDatos.AsEnumerable().Where(loRow => this._EsDiferenciaCambio(Convert.ToInt32(loRow["tipo_mov"]), Convert.ToString(loRow["codigo"]))).ToList();

                if (!_GenerarAsientoDiferenciasCambio)
                {
                    // If no new difference entry is made, the earlier difference rows stay in the
                    // data. They are relabelled to the account's foreign currency, with their
                    // currency amounts set to zero, so they only change the company-currency
                    // balance.
                    loDataRowsDivisas.GroupBy(loRow => new { Codigo = Convert.ToString(loRow["codigo"]) })
                        .Select(g => new { Codigo = g.Key.Codigo, Rows = g.ToList() })
                        .ToList().ForEach(f => { _EliminaDivisa(dtDatos, f.Codigo, f.Rows); });
                }
                else
                {
                    // If a new difference entry will be made, the earlier difference rows are
                    // removed entirely. The recalculated difference lines, added as virtual rows,
                    // then take their place.
                    loDataRowsDivisas.ForEach(f => { dtDatos.Rows.Remove(f); });
                }
            }

            // Rates are only worked out on the first load, or after Inicializar. This keeps any
            // rate the user changed on screen across reloads.
            if (this._oCambios == null)
            {
                this._oCambios = this._ObtenerCambios(dtDatos);
            }

            _CuentasError = new List<string>();

            // The reload made after posting the differences skips the virtual lines. By then the
            // difference entry is already stored in the database, so adding its lines again would
            // count them twice.
            if (!tlRecargaSinLineasVirtuales)
            {
                // Difference lines are calculated only when no lines were passed in and a currency
                // other than the company one exists. The result is kept in _oLinDiferenciasCambio
                // so that later loads of virtual data can reuse it.
                if (toLineasVirtualesCambios == null && this._Cambios.Count > 0)
                {
                    toLineasVirtualesCambios = _oLinDiferenciasCambio = this._CalcularAsientoDiferenciasCambio(dtDatos);
                }

                _CalulaLineasVirtuales(dtDatos, toLineasVirtuales, toLineasVirtualesCambios);
            }

            // This must run after the virtual lines are added, so those lines are converted too.
            // Rows of ordinary accounts in a foreign currency are moved to the company currency.
            // Client, supplier and bank accounts keep their foreign currency.
            _TratarMonedaEmpresa(dtDatos);

            // Builds the closing balance per account and currency in two passes. The first pass
            // sums the raw rows per account, name and currency. It drops any group whose currency
            // balance is zero, so an account that is square in its own currency produces no line
            // even if its company-currency amounts differ. The second pass turns the totals
            // around: a debit balance becomes a credit line, and a credit balance becomes a debit
            // line. This is how the closing entry cancels each balance. For example, debe 500 and
            // haber 200 give Haber 300, and debediv/haberdiv follow the same sign test.
            var loDataGroup = dtDatos.AsEnumerable().GroupBy(loRow => new
                {
                     Cuenta = Convert.ToString(loRow["codigo"]),
                     Definicion = Convert.ToString(loRow["nombre"]),
                     Divisa = Convert.ToString(loRow["divisa"])
                }).Select(g => new
                    {
                        g.Key.Cuenta,
                        g.Key.Definicion,
                        g.Key.Divisa,
                        NombreDivisa = _ObtenerNombreMoneda(g.Max(f => Convert.ToString(f["nombredivisa"])), g.Max(f => Convert.ToString(f["simbolo"])), g.Max(f => Convert.ToString(f["abrev"]))),
                        Debe = g.Sum(f => Convert.ToDecimal(f["debe"])),
                        Haber = g.Sum(f => Convert.ToDecimal(f["haber"])),
                        DebeDiv = g.Sum(f => Convert.ToDecimal(f["debediv"])),
                        HaberDiv = g.Sum(f => Convert.ToDecimal(f["haberdiv"]))
                    })
                .ToList()
                .Where(loLin => loLin.HaberDiv - loLin.DebeDiv != 0)
                .GroupBy(loLin => new { loLin.Cuenta, loLin.Definicion, loLin.Divisa })
                .OrderBy(g => g.Key.Cuenta)
                .Select(g => new
                {
                     g.Key.Cuenta,
                     g.Key.Definicion,
                     g.Key.Divisa,
                     NombreDivisa = g.Max(f => f.NombreDivisa),
                     Debe = g.Sum(f => f.Haber) - g.Sum(f => f.Debe) > 0 ? g.Sum(f => f.Haber) - g.Sum(f => f.Debe) : 0,
                     Haber = g.Sum(f => f.Debe) - g.Sum(f => f.Haber) > 0 ? g.Sum(f => f.Debe) - g.Sum(f => f.Haber) : 0,
                     DebeDiv = g.Sum(f => f.Haber) - g.Sum(f => f.Debe) > 0 ? g.Sum(f => f.HaberDiv) - g.Sum(f => f.DebeDiv) : 0,
                     HaberDiv = g.Sum(f => f.Debe) - g.Sum(f => f.Haber) > 0 ? g.Sum(f => f.DebeDiv) - g.Sum(f => f.HaberDiv) : 0
                })
                .ToList();

            foreach (var loSaldoVirtual in loDataGroup)
            {
                SaldoCierre loSaldoCierre;

                if (loSaldoVirtual.Divisa != _cMonedaEmpresa)
                {
                    decimal cambio = 1M;

                    if (_GenerarAsientoDiferenciasCambio)
                    {
                        // With exchange differences enabled, the closing rate of the currency
                        // replaces any rate taken from the rows. This lookup assumes
                        // _ObtenerCambios produced an entry for every foreign currency in dtDatos.
                        // _oCambios is only built when it is null, so a currency that appears
                        // later through virtual lines may have no entry.
                        cambio = _oCambios.Where(f => f._CodigoDivisa == loSaldoVirtual.Divisa).FirstOrDefault()._CambioCierre;
                    }
                    else if (loSaldoVirtual.Debe > 0 && loSaldoVirtual.DebeDiv > 0)
                    {
                        // Without exchange differences, the rate is rebuilt from the balance
                        // itself, as company amount divided by currency amount. For example, Debe
                        // 1100 over DebeDiv 1000 gives 1.1. If neither side has both amounts
                        // positive, the rate stays at 1.
                        cambio = loSaldoVirtual.Debe / loSaldoVirtual.DebeDiv;
                    }
                    else if (loSaldoVirtual.Haber > 0 && loSaldoVirtual.HaberDiv > 0)
                    {
                        cambio = loSaldoVirtual.Haber / loSaldoVirtual.HaberDiv;
                    }

                    // Foreign-currency lines are built from the currency amounts and the rate. The
                    // company amounts are recomputed and rounded to wn_decimales, so they can
                    // differ slightly from the summed Debe/Haber.
                    loSaldoCierre = new SaldoCierre(loSaldoVirtual.Cuenta, loSaldoVirtual.Definicion, loSaldoVirtual.Divisa, loSaldoVirtual.DebeDiv, loSaldoVirtual.HaberDiv, cambio);
                }
                else
                {
                    loSaldoCierre = new SaldoCierre(loSaldoVirtual.Cuenta, loSaldoVirtual.Definicion, loSaldoVirtual.Divisa, loSaldoVirtual.Debe, loSaldoVirtual.DebeDiv, loSaldoVirtual.Haber, loSaldoVirtual.HaberDiv);
                }

                loSaldoCierre.NombreDivisa = loSaldoVirtual.NombreDivisa;
                loSaldoCierre.ErrorDiferencias = loSaldoCierre.Divisa != _cMonedaEmpresa && _CuentasError.Contains(loSaldoVirtual.Cuenta);

                lista.Add(loSaldoCierre);
            }

            return lista;
        }

        /// <summary>
        /// Indica si se debe mostrar o no una divisa
        /// </summary>
        /// <param name="tnTipoMov"></param>
        /// <param name="tcCuenta"></param>
        /// <returns></returns>
        private bool _EsDiferenciaCambio(int tnTipoMov, string tcCuenta)
        {
            if (Enum.IsDefined(typeof(AsientoTipoMov), tnTipoMov))
            {
                switch ((AsientoTipoMov)tnTipoMov)
                {
                    case AsientoTipoMov.DiferenciasCambioCobro:
                    case AsientoTipoMov.DiferenciasCambioCierreCobro:
                        return _EsCliente(tcCuenta);

                    case AsientoTipoMov.DiferenciasCambioPago:
                    case AsientoTipoMov.DiferenciasCambioCierrePago:
                        return _EsProveedor(tcCuenta);

                    case AsientoTipoMov.DiferenciasCambioBancoCaja:
                    case AsientoTipoMov.DiferenciasCambioBancoCajaCierre:
                        return _EsBanco(tcCuenta);
                }
            }

            return false;
        }

        private void _EliminaDivisa(DataTable toDt, string tcCodigoCuenta, List<DataRow> toRows)
        {
            var loDiv = toDt.AsEnumerable().Where(loRow => Convert.ToString(loRow["divisa"]).Trim() != _cMonedaEmpresa && Convert.ToString(loRow["codigo"]) == tcCodigoCuenta)
                .Select(loRow => new { Divisa = Convert.ToString(loRow["divisa"]), Nombre = Convert.ToString(loRow["nombredivisa"]), Simbolo = Convert.ToString(loRow["simbolo"]), Abrev = Convert.ToString(loRow["abrev"]) }).FirstOrDefault();

            if (loDiv != null)
            {
                toRows.ForEach(loRowProv =>
                {
                    loRowProv["divisa"] = loDiv.Divisa;
                    loRowProv["nombredivisa"] = loDiv.Nombre;
                    loRowProv["simbolo"] = loDiv.Simbolo;
                    loRowProv["abrev"] = loDiv.Abrev;
                    loRowProv["tipo_mov"] = 0;
                    loRowProv["haberdiv"] = 0;
                    loRowProv["debediv"] = 0;
                });
            }
        }

        private bool _EsCliente(string tcCuenta)
        {
            if (!_oEsCliente.ContainsKey(tcCuenta))
            {
                // The account type is looked up once per account and kept for the life of this
                // object.
                _oEsCliente.Add(tcCuenta, CONTABILIDAD._EsCliente(tcCuenta));
            }

            return _oEsCliente[tcCuenta];
        }

        private bool _EsProveedor(string tcCuenta)
        {
            if (!_oEsProveedor.ContainsKey(tcCuenta))
            {
                _oEsProveedor.Add(tcCuenta, CONTABILIDAD._EsProveedor(Convert.ToString(tcCuenta)));
            }

            return _oEsProveedor[tcCuenta];
        }

        private bool _EsClienteProveedor(string tcCuenta)
        {
            return _EsCliente(tcCuenta) || _EsProveedor(tcCuenta);
        }

        private bool _EsBanco(string tcCuenta)
        {
            // Codes of two characters or fewer are never banks, since the bank check needs a
            // three-character prefix.
            if (tcCuenta.Length <= 2)
            {
                return false;
            }

            return CONTABILIDAD._EsBancoCajaDivisa(tcCuenta.Substring(0, 3));
        }

        /// <summary>
        /// Calcula los saldos virtuales que estan sin grabar
        /// </summary>
        /// <param name="dtDatos">Datos para sacar los 5 registros base</param>
        /// <param name="toLineasVirtuales">Lineas Virtuales a añadir</param>
        private void _CalulaLineasVirtuales(DataTable dtDatos, List<IAsientosLinea> toLineasVirtuales = null, List<IAsientosLinea> toLineasVirtualesCambios = null)
        {
            string lcDivisa;
            DataRow loNewRow;
            List<IAsientosLinea> loDatosVirtuales = new List<IAsientosLinea>();

            if (toLineasVirtuales != null)
            {
                loDatosVirtuales.AddRange(toLineasVirtuales);
            }

            if (toLineasVirtualesCambios != null)
            {
                loDatosVirtuales.AddRange(toLineasVirtualesCambios);
            }

            if (loDatosVirtuales.Count > 0)
            {
                _CargaNombresCuentas(loDatosVirtuales);

                foreach (IAsientosLinea loLin in loDatosVirtuales)
                {
                    // A virtual line with a blank currency counts as company currency.
                    lcDivisa = string.IsNullOrEmpty(loLin._Divisa.Trim()) ? _cMonedaEmpresa : loLin._Divisa;

                    loNewRow = dtDatos.NewRow();
                    loNewRow["codigo"] = loLin._Cuenta;
                    loNewRow["nombre"] = _oDicNombreCuentas.ContainsKey(loLin._Cuenta) ? _oDicNombreCuentas[loLin._Cuenta] : loLin._Definicion;
                    loNewRow["divisa"] = lcDivisa;
                    loNewRow["debe"] = loLin._Debe;
                    loNewRow["debediv"] = loLin._DebeDiv;
                    loNewRow["haber"] = loLin._Haber;
                    loNewRow["haberdiv"] = loLin._HaberDiv;

                    var loDiv = _oCambios.Where(f => f._CodigoDivisa == lcDivisa).FirstOrDefault();

                    if (loDiv != null)
                    {
                        loNewRow["nombredivisa"] = loDiv._Divisa._Nombre;
                        loNewRow["simbolo"] = loDiv._Divisa._Simbolo;
                        loNewRow["abrev"] = loDiv._Divisa._Abrev;
                    }

                    dtDatos.Rows.Add(loNewRow);
                }
            }
        }

        /// <summary>
        /// Carga los nombres de las cuentas pasadas como parámetros si no están cargadas en memoria.
        /// </summary>
        /// <param name="toLineas">Las cuentas a cargar</param>
        private void _CargaNombresCuentas(List<IAsientosLinea> toLineas)
        {
            DataTable loDtNombres = new DataTable();
            List<string> loListCuentas = new List<string>();

            loListCuentas = toLineas.Where(loLin => !_oDicNombreCuentas.ContainsKey(loLin._Cuenta)).Select(loLin => loLin._Cuenta).ToList();

            if (loListCuentas.Count > 0)
            {
                DB.SQLExec(string.Format("SELECT CODIGO, NOMBRE FROM {0} WHERE CODIGO IN ({1}) ",
                    DB.SQLDatabase("GESTION", "CUENTAS"), String.Join(",", loListCuentas.Select(f => DB.SQLString(f)))), ref loDtNombres);

                foreach (DataRow loRowNombres in loDtNombres.Rows)
                {
                    // Dictionary.Add throws if a code comes back twice. The query asks only for
                    // codes missing from the cache, but it can list the same code more than once
                    // if lines repeat it.
                    _oDicNombreCuentas.Add(Convert.ToString(loRowNombres["CODIGO"]), Convert.ToString(loRowNombres["NOMBRE"]));
                }
            }
        }

        /// <summary>
        /// Realiza el cambio de la divisa a la divisa de la empresa.
        /// </summary>
        /// <param name="dtDatos">DataTable con los datos a calcular</param>
        private void _TratarMonedaEmpresa(DataTable dtDatos)
        {

            var loCuentasEmpresa = dtDatos.AsEnumerable()
                .GroupBy(loRow => new { Cuenta = Convert.ToString(loRow["codigo"]) })
                .Select(g => new { Cuenta = g.Key.Cuenta, Rows = g.Where(f => Convert.ToString(f["divisa"]) != _cMonedaEmpresa).ToList() });

            // Client, supplier and bank accounts are left out of this conversion, so their
            // foreign-currency balances stay in that currency.
            loCuentasEmpresa = loCuentasEmpresa.Where(loLin => !_EsClienteProveedor(loLin.Cuenta) && !_EsBanco(loLin.Cuenta)).ToList();

            var loListaConRows = loCuentasEmpresa.Where(f => f.Rows.Count > 0);

            Divisa loDivisaEmpresa = EW_GLOBAL._Moneda;

            loListaConRows.ToList().ForEach(f =>
            {
                f.Rows.ForEach(loRow =>
                {
                    loRow["divisa"] = _cMonedaEmpresa;
                    loRow["debediv"] = loRow["debe"];
                    loRow["haberdiv"] = loRow["haber"];
                    loRow["nombredivisa"] = loDivisaEmpresa._Nombre;
                    loRow["simbolo"] = loDivisaEmpresa._Simbolo;
                    loRow["abrev"] = loDivisaEmpresa._Abrev;
                });
            });
        }

        /// <summary>
        /// Genera una cadena concatenando el nombre y el simbolo o abreviatura de divisas cuando no hay símbolo
        /// </summary>
        /// <param name="tcNombre">Nombre de la Divisa</param>
        /// <param name="tcSimbolo">Simbolo de la Divisa</param>
        /// <returns></returns>
        private string _ObtenerNombreMoneda(string tcNombre, string tcSimbolo, string tcAbrev)
        {
            // The symbol is shown when present, otherwise the abbreviation. The suffix is dropped
            // when both are blank.
            tcSimbolo = string.IsNullOrEmpty(tcSimbolo.Trim()) ? tcAbrev.Trim() : tcSimbolo.Trim(); 
            return string.Format("{0}{1}", tcNombre.Trim(), (string.IsNullOrEmpty(tcSimbolo) ? string.Empty : string.Format(" ({0})", tcSimbolo)));
        }

        /// <summary>
        /// Añade a la lista una línea con el total de los saldos.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<SaldoCierre> CalculaTotales(List<SaldoCierre> toList)
        {
            if (toList != null && toList.Count > 0)
            {
                SaldoCierre row = new SaldoCierre(toList);
                toList.Add(row);
            }

            return toList;
        }

        /// <summary>
        /// Cierra todos los meses del presente ejercicio
        /// </summary>
        private void CerrarMeses()
        {
            MesesCerrados.CerrarTodos();
        }


        /// <summary>
        /// Abre todos los meses del presente ejercicio
        /// </summary>
        private void AbrirMeses()
        {
            MesesCerrados.AbrirTodos();
        }

        /// <summary>
        /// Muestra mensaje de la ejecución o los asientos generados.
        /// </summary>
        /// <param name="tlVerAsiento">Indica si se deben de presentar los asientos</param>
        private void FinalizarGeneracion(bool tlVerAsiento, bool ejecucionCorrecta)
        {

            if (ejecucionCorrecta)
            {
                if (_MostrarMensajes)
                {
                    if (tlVerAsiento)
                    {
                        PresentarResultados();
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(
                            "El proceso ha finalizado correctamente.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    }
                }

                // Data is unloaded only after success. On failure the objects are still needed to
                // delete the entries.
                _oAsientosGenerados.ForEach(a =>
                {
                    a.Asiento._DescargarDatos();
                });
            }
            else
            {
                OperacionFallidaBorrarAsientos();
            }
        }

        /// <summary>
        /// Muestra los resultados para realizar revisiones de los asientos generados o si solo se ha generado uno mostrar dicho asiento,
        /// </summary>
        private void PresentarResultados()
        {
            if (_AsientosGenerados.Count > 1)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("NUMERO").Caption = "Número";
                dt.Columns.Add("DESCRIPCION").Caption = "Descripción";
                dt.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
                dt.Columns.Add("EJERCICIO").ExtendedProperties.Add("NoVisible", true);

                foreach (AsientoCierreGenerado ag in _AsientosGenerados)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["NUMERO"] = ag.Numero;
                    newRow["ASI"] = ag.Asi;
                    newRow["DESCRIPCION"] = ag.Descripcion;
                    newRow["EJERCICIO"] = ag.Ejercicio;
                    dt.Rows.Add(newRow);
                }

                Seleccionar fo = new Seleccionar();

                fo._Titulo = "Seleccione el asiento que desea ver";
                fo._Boto_Aceptar = true;
                fo._Width = 580;
                fo._Height = 300;
                fo._Texto_Aceptar = "&Ver asiento";
                fo._Texto_Cancelar = "&Salir";
                fo._Solo_lectura = true;
                fo._Redimensionable = false;

                fo._DataTable = dt;

                // The dialog opens again after each viewed entry until it is closed or nothing is
                // selected. Only entries from the current year can be opened.
                while (DialogResult.OK == fo.ShowDialog())
                {
                    if (fo._DataRowSelect == null)
                    {
                        break;
                    }

                    string ejercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

                    string asientoEjercicio = Convert.ToString(fo._DataRowSelect["EJERCICIO"]).TrimEnd();

                    if (ejercicioActual.Equals(asientoEjercicio))
                    {
                        Asientos loAsiento = new Asientos(Convert.ToString(fo._DataRowSelect["ASI"]), eTipoOrigenAsiento.Defecto);

                        loAsiento._Show();
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(
                            "El asiento pertenece al ejercicio " + asientoEjercicio + ", no se puede visualizar.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    }
                }
            }
            else if (_oAsientosGenerados.Count == 1)
            {
                ((AsientoCierreGenerado)_oAsientosGenerados.First()).Navegar._Execute();
            }
        }
        #endregion

        #region Creacion Asientos
        /// <summary>
        /// Crea un nuevo asiento con los totales del cierre.
        /// </summary>
        /// <param name="lineas">Lista con los saldos a añadir</param>
        /// <param name="concepto">Concepto a nivel de asiento</param>
        /// <param name="tipo">Tipo de asiento a crear.</param>
        /// <returns>true en caso de generar correctamente el asiento falso de lo contrario.</returns>
        private bool CrearNuevoAsiento(IEnumerable<IAsientosLinea> lineas,
            string concepto, AsientoCierreRegularizacion.TipoAsientoCierre tipo)
        {
            // An empty or null list counts as success with nothing posted.
            if (lineas == null || lineas.Count() == 0)
            {
                return true;
            }

            // Crea el asiento con los datos que deseamos.
            IAsientos loAsiento = this.ObtenerNuevoAsiento(tipo);

            foreach (IAsientosLinea linea in lineas)
            {
                linea._Definicion = concepto;
                loAsiento._AddLinea(linea);
            }

            return GrabarAsiento(loAsiento, "Asiento de " + tipo.ToString().Replace("ularizacion", "ularización"));
        }

        /// <summary>
        /// Crea un nuevo asiento con los totales del cierre.
        /// </summary>
        /// <param name="lineas">Lista con los saldos a añadir</param>
        /// <param name="concepto">Concepto a nivel de asiento</param>
        /// <param name="tipo">Tipo de asiento a crear.</param>
        /// <returns>true en caso de generar correctamente el asiento falso de lo contrario.</returns>
        private bool CrearNuevoAsiento(List<SaldoCierre> lineas,
            string concepto, AsientoCierreRegularizacion.TipoAsientoCierre tipo)
        {
            int nLinea = 1;
            bool loResult = true;
            IAsientos loAsiento;
            string lcNombre;
            switch (tipo)
            {
                case AsientoCierreRegularizacion.TipoAsientoCierre.regularizacion:
                    lcNombre = "Asiento de regularización (grupos 6 y 7)";
                    break;
                case AsientoCierreRegularizacion.TipoAsientoCierre.apertura:
                    lcNombre = "Asiento de apertura";
                    break;
                default:
                    lcNombre = "Asiento de cierre";
                    break;
            }

            // The progress gauge has one step per line plus one for the save.
            if (lineas != null && lineas.Count() > 0)
            {
                _ProcessBar?.InitGauge(0, lineas.Count + 1, string.Format("Generando {0}", lcNombre.ToLower()));

                loAsiento = this.ObtenerNuevoAsiento(tipo);

                foreach (SaldoCierre line in lineas)
                {
                    _ProcessBar?.UpdateGauge(nLinea++, string.Format("Generando {0} ({1})", lcNombre.ToLower(), line.Cuenta));

                    IAsientosLinea lin = loAsiento._AddLinea();

                    lin = line.ToAsientosLinea(lin);
                    lin._Definicion = concepto;
                }

                _ProcessBar?.UpdateGauge(lineas.Count, string.Format("Guardando {0}", lcNombre.ToLower()));

                loResult = GrabarAsiento(loAsiento, lcNombre);

                _ProcessBar?.UpdateGauge(lineas.Count + 1, string.Format("Guardando {0}", lcNombre.ToLower()));
            }

            return loResult;
        }

        /// <summary>
        /// Crea un nuevo asiento de cierre o regularizacion.
        /// </summary>
        /// <returns>El asiento preparado</returns>
        private IAsientos ObtenerNuevoAsiento(TipoAsientoCierre tipo)
        {
            // The same entry object is reused for every entry. _New resets it before each one.
            _IAsiento._New(eTipoOrigenAsiento.Defecto);

            _IAsiento._Fecha = _FechaAsiento;
            switch (tipo)
            {
                case TipoAsientoCierre.apertura:
                    _IAsiento._Tipo_mov = 0;
                    _IAsiento._Tipo = "1";
                    break;
                case AsientoCierreRegularizacion.TipoAsientoCierre.regularizacion:
                    _IAsiento._Tipo_mov = 0;
                    _IAsiento._Tipo = "2";
                    break;
                case AsientoCierreRegularizacion.TipoAsientoCierre.cierre:
                    _IAsiento._Tipo_mov = 0;
                    _IAsiento._Tipo = "3";
                    break;
            }

            return _IAsiento;
        }

        /// <summary>
        /// Graba el asiento recogiendo los posibles mensajes de error que se produzcan.
        /// </summary>
        /// <param name="loAsiento">Asiento a grabar.</param>
        /// <param name="descripcionOperacion">Descripción del asiento que se esta grabando.</param>
        /// <returns>true si se ha grabado el asiento falso en caso de no grabar</returns>
        private bool GrabarAsiento(IAsientos loAsiento, string descripcionOperacion)
        {
            bool lbSave = false;

            // Nothing is saved when the entry has no lines or already carries an error.
            if (loAsiento != null && loAsiento._Lineas.Count > 0 && string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error))
            {
                lbSave = loAsiento._Save();

                // A failed save with an empty error message still reaches the else branch. The
                // entry is then added to the generated list as if it had been saved.
                if (!lbSave && !string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error))
                {
                    _MensajeError = loAsiento._Mensaje_Error;
                    loAsiento._Mensaje_Error = "";
                }
                else
                {
                    AsientoCierreGenerado loAsiCierGen = new AsientoCierreGenerado(loAsiento) { Categoria = "Cierre y regularización", Descripcion = descripcionOperacion };
                    _oAsientosGenerados.Add(loAsiCierGen);
                }
            }
            else
            {
                _MensajeError = loAsiento != null && !string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error) ? loAsiento._Mensaje_Error : "No se ha podido generar el asiento o está vacio.";
            }

            return lbSave;
        }

        /// <summary>
        /// Elimina los asientos generados en caso de error.
        /// </summary>
        private void OperacionFallidaBorrarAsientos()
        {
            _oAsientosGenerados.ForEach(a =>
            {
                a.Asiento._Delete();
            });
        }
        #endregion

        /// <summary>
        /// Clase que representan un saldo virtual/real de cierre
        /// </summary>
        public class SaldoCierre
        {
            private const string LITERAL_TOTALES = "Pérdidas y ganancias";
            /// <summary>
            /// These values are read once per process, so changing the company variables needs a
            /// restart.
            /// </summary>
            private static readonly string _cDivisaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            private static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            private static int _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            private string _cCuenta;
            private string _cNombre;
            private string _cNombreDivisa;
            private decimal _nDebe;
            private decimal _nDebeDiv;
            private decimal _nHaber;
            private decimal _nHaberDiv;
            private bool _bEsUnTotal;
            private decimal _nCambio;

            /// <summary>
            /// Constructor por defecto
            /// </summary>
            private SaldoCierre()
            {
            }

            /// <summary>
            /// Código de la cuenta contable
            /// </summary>
            public string Cuenta
            {
                get { return _cCuenta; }
            }

            /// <summary>
            /// Nombre de la cuenta contable
            /// </summary>
            public string Nombre
            {
                get { return _cNombre; }
            }

            /// <summary>
            /// Código de la Divisa de la línea de operación
            /// </summary>
            public string Divisa
            {
                get { return _cCodigoDivisa; }
            }

            /// <summary>
            /// Saldo al debe en euros
            /// </summary>
            public decimal Debe
            {
                get { return _nDebe; }
            }

            /// <summary>
            /// Saldo Al debe en la divisa del registro
            /// </summary>
            public decimal DebeDiv
            {
                get { return _nDebeDiv; }
            }

            /// <summary>
            /// Saldo al haber en euros
            /// </summary>
            public decimal Haber
            {
                get { return _nHaber; }
            }

            /// <summary>
            /// Saldo al haber en la divisa del registro
            /// </summary>
            public decimal HaberDiv
            {
                get { return _nHaberDiv; }
            }

            /// <summary>
            /// Indica si es una línea de total de grupo
            /// </summary>
            public bool EsUnTotal
            {
                get { return _bEsUnTotal; }
            }

            /// <summary>
            /// Descripción de la divisa
            /// </summary>
            public string NombreDivisa
            {
                get { return _cNombreDivisa; }
                set { _cNombreDivisa = value; }
            }

            /// <summary>
            /// Saldo en Divisa
            /// </summary>
            public string DebeDivisaText
            {
                get
                {
                    return this.Divisa == _cDivisaEmpresa ?
                        string.Empty : DebeDiv
                            .ToString(_oMascaraImporte._Mascara_Net);
                }
            }

            /// <summary>
            /// Saldo en divisa
            /// </summary>
            public string HaberDivisaText
            {
                get
                {
                    return this.Divisa == _cDivisaEmpresa ?
                        string.Empty : HaberDiv
                            .ToString(_oMascaraImporte._Mascara_Net);
                }
            }

            /// <summary>
            /// Cotización de la divisa
            /// </summary>
            public decimal Cambio
            {
                get { return _nCambio; }
                set { _nCambio = value; }
            }

            /// <summary>
            /// Indica si la fila ahs dado error en calcular las diferencias de cambio
            /// </summary>
            public bool ErrorDiferencias { get; set; }

            /// <summary>
            /// Constructor para saldos reales.
            /// </summary>
            /// <param name="row">Row del datatable</param>
            public SaldoCierre(DataRow row) : this()
            {
                _cCuenta = Convert.ToString(row["CODIGO"]).TrimEnd();
                _cNombre = Convert.ToString(row["NOMBRE"]).TrimEnd();
                _cCodigoDivisa = Convert.ToString(row["DIVISA"]).TrimEnd();
                _nDebe = Convert.ToDecimal(row["DEBE"]);
                _nDebeDiv = Convert.ToDecimal(row["DEBEDIV"]);
                _nHaber = Convert.ToDecimal(row["HABER"]);
                _nHaberDiv = Convert.ToDecimal(row["HABERDIV"]);
                _nCambio = Convert.ToDecimal(row["CAMBIO"]);
            }

            private readonly string _cuentaPerdidasGanancias = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi"));
            private readonly string _cuentaCompraEstandar = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra"));
            private readonly string _cuentaVentaEstandar = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta"));
            /// <summary>
            /// Defaults to the company currency. Every public constructor overwrites it.
            /// </summary>
            private string _cCodigoDivisa = _cDivisaEmpresa;

            /// <summary>
            /// Constructor para el total
            /// </summary>
            /// <param name="row">Row del datatable</param>
            public SaldoCierre(IEnumerable<SaldoCierre> datos)
                : this()
            {
                _cCuenta = _cuentaPerdidasGanancias;
                _cNombre = LITERAL_TOTALES;
                _cCodigoDivisa = _cDivisaEmpresa;
                _bEsUnTotal = true;

                if (datos != null && datos.Any())
                {
                    decimal debe = datos.Sum(d => d.Debe);
                    decimal debediv = datos.Sum(d => d.DebeDiv);
                    decimal haber = datos.Sum(d => d.Haber);
                    decimal haberdiv = datos.Sum(d => d.HaberDiv);

                    // Las cuentas i grupos son de PyG y por tanto carácter deudor
                    // Por tanto,  la suma ha de dar positiva, y por tanto a más ingresos
                    // ese valor será mayor
                    if (debe > haber)
                    {
                        // A debit surplus on purchase and sales accounts is balanced with a credit
                        // line on wc_perdi, and the other way round. For example, debe 800 and
                        // haber 500 give Haber 300. With equal sums, both sides stay at zero.
                        _nHaber = debe - haber;
                        _nHaberDiv = debediv - haberdiv;
                    }
                    if (haber > debe)
                    {
                        _nDebe = haber - debe;
                        _nDebeDiv = haberdiv - debediv;
                    }
                }
            }

            /// <summary>
            /// Constructor base
            /// </summary>
            /// <param name="tcCuenta"></param>
            /// <param name="tcNombre"></param>
            /// <param name="tcDivisa"></param>
            /// <param name="tnDebeDiv"></param>
            /// <param name="tnHaberDiv"></param>
            /// <param name="tnCambio"></param>
            public SaldoCierre(string tcCuenta, string tcNombre, string tcDivisa, decimal tnDebeDiv, decimal tnHaberDiv, decimal tnCambio)
                : this()
            {
                _cCuenta = tcCuenta.TrimEnd();
                _cNombre = tcNombre.TrimEnd();
                _cCodigoDivisa = tcDivisa.TrimEnd();

                _nDebeDiv = tnDebeDiv;
                _nHaberDiv = tnHaberDiv;
                // Company amounts are currency amount times rate, rounded. For example, 1000 at
                // 1.1 gives 1100.
                _nHaber = FUNCTIONS._Round(tnCambio * _nHaberDiv, _nDecimales);
                _nDebe = FUNCTIONS._Round(tnCambio * _nDebeDiv, _nDecimales);

                _nCambio = tnCambio;
            }


            /// <summary>
            /// Constructor base
            /// </summary>
            /// <param name="tcCuenta"></param>
            /// <param name="tcNombre"></param>
            /// <param name="tcDivisa"></param>
            /// <param name="tnDebe"></param>
            /// <param name="tnDebeDiv"></param>
            /// <param name="tnHaber"></param>
            /// <param name="tnHaberDiv"></param>
            public SaldoCierre(string tcCuenta, string tcNombre, string tcDivisa,
                decimal tnDebe, decimal tnDebeDiv, decimal tnHaber, decimal tnHaberDiv)
                : this()
            {
                _cCuenta = tcCuenta.TrimEnd();
                _cNombre = tcNombre.TrimEnd();
                _cCodigoDivisa = tcDivisa.TrimEnd();

                _nDebeDiv = tnDebeDiv;
                _nHaberDiv = tnHaberDiv;
                _nHaber = tnHaber;
                _nDebe = tnDebe;
                _nCambio = 1;
            }

            /// <summary>
            /// Convierte el cierre en un fila del asiento.
            /// </summary>
            /// <param name="toLin">Linea del asiento</param>
            /// <returns></returns>
            public IAsientosLinea ToAsientosLinea(IAsientosLinea toLin = null)
            {
                if (toLin != null)
                {
                    toLin._Cuenta = this.Cuenta;
                    toLin._Definicion = this.Nombre;
                }
                else
                {
                    toLin = new AsientosLinea() { _Cuenta = this.Cuenta, _Definicion = this.Nombre };
                }

                toLin._Divisa = this.Divisa;
                // Company-currency lines always get rate 1, whatever Cambio holds.
                toLin._Cambio = this.Divisa == _cDivisaEmpresa ? 1 : this.Cambio;
                toLin._DebeDiv = this.DebeDiv;
                toLin._Debe = this.Debe;
                toLin._HaberDiv = this.HaberDiv;
                toLin._Haber = this.Haber;

                return toLin;
            }

            /// <summary>
            /// Clona el objeto haciendo intercambio de debe por haber
            /// </summary>
            /// <returns>Un objeto SaldoCierre igual a este pero invertido</returns>
            public AsientoCierreRegularizacion.SaldoCierre InvertirDebeHaber()
            {
                AsientoCierreRegularizacion.SaldoCierre row = new AsientoCierreRegularizacion.SaldoCierre();

                row._cCuenta = this.Cuenta;
                row._cNombre = this.Nombre;
                row._cCodigoDivisa = this.Divisa;
                row._bEsUnTotal = this.EsUnTotal;
                row._nDebe = this.Haber;
                row._nDebeDiv = this.HaberDiv;
                row._nHaber = this.Debe;
                row._nHaberDiv = this.DebeDiv;
                row._nCambio = this.Cambio;

                return row;
            }

            /// <summary>
            /// Indica si la cuenta es de compra o venta.
            /// </summary>
            /// <returns>true si es de compra o venta.</returns>
            public bool EsCuentaDeCompraVenta()
            {
                return EsCuentaDeCompra() || EsCuentaDeVenta();
            }

            /// <summary>
            /// Indica si la cuenta es de compra.
            /// </summary>
            /// <returns>true si es de compra.</returns>
            public bool EsCuentaDeCompra()
            {
                // Only the first character of wc_compra is compared, so every account in that
                // group counts as a purchase.
                return this.Cuenta.StartsWith(_cuentaCompraEstandar.Substring(0, 1)); // COMPRA NACIONAL
            }

            /// <summary>
            /// Indica si la cuenta es de venta.
            /// </summary>
            /// <returns>true si es de venta.</returns>
            public bool EsCuentaDeVenta()
            {
                return this.Cuenta.StartsWith(_cuentaVentaEstandar.Substring(0, 1));
            }

            /// <summary>
            /// Indica si la cuenta es de cliente o proveedor.
            /// </summary>
            /// <returns>true si es de cliente o proveedor.</returns>
            public bool EsCuentaDeClienteProveedor()
            {
                return EsCuentaDeCliente() || EsCuentaDeProveedor();
            }

            /// <summary>
            /// Indica si la cuenta es de cliente.
            /// </summary>
            /// <returns>true si es de cliente.</returns>
            public bool EsCuentaDeCliente()
            {
                return CONTABILIDAD._EsCliente(this.Cuenta);
            }

            /// <summary>
            /// Indica si la cuenta es de proveedor.
            /// </summary>
            /// <returns>true si es de proveedor.</returns>
            public bool EsCuentaDeProveedor()
            {
                return CONTABILIDAD._EsProveedor(this.Cuenta);
            }
        }

        /// <summary>
        /// Clase para calcular el cambio a cotización actual 
        /// </summary>
        public class CambioCierre
        {
            /// <summary>
            /// Atributo con la divisa
            /// </summary>
            private Divisa _oDivisa;
            /// <summary>
            /// Fecha de la cotización
            /// </summary>
            private DateTime _oFechaCotización;
            /// <summary>
            /// Cotización antes de la actualización
            /// </summary>
            private decimal _nCambioCotizacion;
            /// <summary>
            /// Cotización final a usar
            /// </summary>
            private decimal _nCambioCotizacionCierre;

            /// <summary>
            /// Código de divisa
            /// </summary>
            public string _CodigoDivisa
            {
                get
                {
                    return _oDivisa._Codigo;
                }
            }

            /// <summary>
            /// Objeto Divisa
            /// </summary>
            public Divisa _Divisa
            {
                get
                {
                    return _oDivisa;
                }
            }

            /// <summary>
            /// Nombre de la divisa
            /// </summary>
            public string _Nombre
            {
                get
                {
                    return _oDivisa._Nombre;
                }
            }

            /// <summary>
            /// Cambio a aplicar en el cierre y diferencias de cambio
            /// </summary>
            public decimal _CambioCierre
            {
                get
                {
                    return _nCambioCotizacionCierre;
                }
                set
                {
                    _nCambioCotizacionCierre = value;
                }
            }

            /// <summary>
            /// Fecha de a la cual aplica la cotización
            /// </summary>
            public DateTime _FechaCotizacion
            {
                get { return _oFechaCotización; }
            }

            /// <summary>
            /// Cotización a aplicar
            /// </summary>
            public decimal _CambioCotizacion
            {
                get
                {
                    return _nCambioCotizacion;
                }
            }

            /// <summary>
            /// Actualiza el cambio de la divisa en caso de que se este utilizando un cambio diferente.
            /// </summary>
            public void _ActualizaDivisa()
            {
                this._oDivisa._TRelCotizaciones.ActualizarCotizacionFecha(this._nCambioCotizacionCierre, this._FechaCotizacion);
                this._oDivisa._TRelCotizaciones._Save();
            }

            /// <summary>
            /// Constructor por código de Divisa.
            /// </summary>
            /// <param name="tcDivisa">Código de la divisa.</param>
            /// <param name="toFechaCotizacion">Fecha a la cual se ha de calcular la cotización.</param>
            public CambioCierre(string tcDivisa, DateTime toFechaCotizacion)
            {
                _oDivisa = new Divisa(tcDivisa);
                _oFechaCotización = toFechaCotizacion;
                // Both rates start as the latest quote on or before the date. The closing rate can
                // be changed later, and _GuardaCotizacion saves it when it differs.
                _nCambioCotizacionCierre = _nCambioCotizacion = Divisa._Ultima_Cotizacion(tcDivisa, toFechaCotizacion);
            }

            /// <summary>
            /// Constructor por divisa
            /// </summary>
            /// <param name="toDivisa">Divisa a calcular la cotización</param>
            /// <param name="toFechaCotizacion">Fecha a la cual se ha de calcular la cotización.</param>
            public CambioCierre(Divisa toDivisa, DateTime toFechaCotizacion)
            {
                _oDivisa = toDivisa;
                _oFechaCotización = toFechaCotizacion;
                _nCambioCotizacionCierre = _nCambioCotizacion = Divisa._Ultima_Cotizacion(toDivisa._Codigo, toFechaCotizacion);
            }
        }

        /// <summary>
        /// Tipos de asiento que genera el cierre
        /// </summary>
        private enum TipoAsientoCierre
        {
            regularizacion = 0,
            cierre = 1,
            apertura = 2
        }
    }
}
