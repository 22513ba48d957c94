using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;

namespace gardenix.amortiza.Negocio.Clases
{

    public class AsientoCierreRegularizacionProrrataAmortizacion : AsientoCierre
    {
        /// <summary>
        /// Clase para guardar los datos necesarios relativos a la regularización de la prorrata de bienes de inversión
        /// </summary>
        public class DatosRegularizacionProrrataAmortizacion
        {
            /// <summary>
            /// Código de la empresa que ha generado las rectificativas
            /// </summary>
            public string _Empresa { get { return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")); } }

            /// <summary>
            /// Cuenta contable a la que está asociado el asiento de cierre que incluye el IVA pendiente de regularizar
            /// </summary>
            public string _Cuenta { get; set; } = string.Empty;

            /// <summary>
            /// Referencia a la que está asociado el asiento de cierre que incluye el IVA pendiente de regularizar
            /// </summary>
            public string _Referencia { get; set; } = string.Empty;

            /// <summary>
            /// Fecha del asiento de cierre que incluye el IVA pendiente de regularizar
            /// </summary>
            public DateTime? _Fecha { get; set; }

            /// <summary>
            /// Tipo de IVA
            /// </summary>
            public string _TipoIva { get; set; } = string.Empty;

            /// <summary>
            /// Nombre del tipo de IVA
            /// </summary>
            public string _NombreTipoIVA { get; set; } = string.Empty;

            /// <summary>
            /// Porcentaje de prorrata provisional (se tendrá que informar)
            /// </summary>
            public decimal _PorcentajeProrrata { get; set; } = 0.0m;

            /// <summary>
            /// Importe base
            /// </summary>
            public decimal _Bimpo { get; set; } = 0.0m;

            /// <summary>
            /// Porcentaje IVA
            /// </summary>
            public decimal _PorcenIVA { get; set; } = 0.0m;

            /// <summary>
            /// Cuota provisional
            /// </summary>
            public decimal _CuotaProvisional { get; set; } = 0.0m;

            /// <summary>
            /// Cuota definitiva
            /// </summary>
            public decimal _CuotaDefinitiva { get; set; } = 0.0m;

            /// <summary>
            /// Diferencia entre la cuota provisional y la definitiva
            /// </summary>
            public decimal _Diferencia
            {
                get
                {
                    decimal lnDiferencia = 0.0m;

                    // A final quota of zero is taken as "not calculated" and yields no difference.
                    // This means a genuine final quota of zero never produces an adjustment.
                    if (_CuotaDefinitiva != 0) lnDiferencia = _CuotaDefinitiva - _CuotaProvisional;

                    return lnDiferencia;
                }
            }

            /// <summary>
            /// Tipo de IVA
            /// </summary>
            public TipoIVA _oTipoIva
            {
                get
                {
                    // The tax-type object is cached and reloaded only when the code differs from
                    // the loaded one.
                    if (_oTIva == null) _oTIva = new TipoIVA();

                    if (_oTIva._Codigo != Convert.ToString(_TipoIva))
                    {
                        _oTIva._New("");

                        _oTIva._Codigo = Convert.ToString(_TipoIva);
                        _oTIva._Load();
                    }

                    return _oTIva;
                }
            }

            private TipoIVA _oTIva;

            /// <summary>
            /// Tipo de impuesto (IVA u IGIC)
            /// </summary>
            public int _Tipo { get; set; }

            /// <summary>
            /// Nombre del tipo de impuesto
            /// </summary>
            public string _NombreTipo
            {
                get
                {
                    switch (_Tipo)
                    {
                        case 0: // IVA
                            return "IVA";

                        case 1: // IGIC
                            return "IGIC";

                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// Porcentaje de prorrata usado para el ejercicio que se declara
            /// </summary>
            public decimal _PorcentajeProrrataProvisional
            {
                get
                {
                    int lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
                    // This returns the pro-rata only for lines dated in the current fiscal year
                    // and 0 otherwise. The definitive property below covers the earlier years.
                    if (_Fecha.HasValue && _Fecha.Value.Year == lnAny) { return _PorcentajeProrrata; }
                    else { return 0.0m; }
                }
            }

            /// <summary>
            /// Porcentaje de prorrata usado para periodos de ejercicios anteriores
            /// </summary>
            public decimal _PorcentajeProrrataDefinitivo
            {
                get
                {
                    int lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
                    if (_Fecha.HasValue && _Fecha.Value.Year < lnAny) { return _PorcentajeProrrata; }
                    else { return 0.0m; }
                }
            }

            /// <summary>
            /// Indica si el registro se ha de generar o no
            /// </summary>
            public bool _Seleccionar { get; set; }

            /// <summary>
            /// Cuenta del asiento de cierre que se ha de regularizar
            /// </summary>
            public string _AsientoCierre { get; set; } = string.Empty;
        }

        #region Propiedades
        private DateTime _dFechaAsiento = DateTime.Today;

        private readonly string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private readonly bool _llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        /// <summary>
        /// Fecha del asiento
        /// </summary>
        public override DateTime _FechaAsiento
        {
            get
            {
                return this._dFechaAsiento;
            }
            set
            {
                // Any time-of-day part is removed, so the entry date is always midnight.
                DateTime ldFecha = new DateTime(value.Year, value.Month, value.Day);
                this._dFechaAsiento = ldFecha;
            }
        }
        /// <summary>
        /// Fecha de inicio del periodo de devengo
        /// </summary>
        private DateTime _ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        /// <summary>
        /// Fecha de final del periodo de devengo
        /// </summary>
        private readonly DateTime _ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Periodo que afecta a la regularización
        /// </summary>
        public string _PeriodoRegularizacion { get; private set; } = string.Empty;

        /// <summary>
        /// % de prorrata provisional de la empresa
        /// </summary>
        public decimal _ProrrataProvisional { get; private set; } = 0.0m;

        /// <summary>
        /// % de prorrata definitiva de la empresa
        /// </summary>
        public decimal _ProrrataDefinitivo { get; set; } = 0.0m;

        /// <summary>
        /// Cuenta de ajustes positivos por IVA definitivo
        /// </summary>
        public string _CuentaAjustesPositivos { get; set; } = string.Empty;

        /// <summary>
        /// Cuenta de ajustes negativos por IVA definitivo
        /// </summary>
        public string _CuentaAjustesNegativos { get; set; } = string.Empty;

        /// <summary>
        /// Indica si se mostrarán las partidas de baja
        /// </summary>
        public bool _MostrarPartidasBaja { get; set; } = true;

        /// <summary>
        /// Lista de las líneas a incluir en el asiento de la regularización
        /// </summary>
        private BindingList<DatosRegularizacionProrrataAmortizacion> _lisLineasRegularizacion;

        public BindingList<DatosRegularizacionProrrataAmortizacion> _DatosRegularizacionAmortizacion
        {
            get
            {
                if (_lisLineasRegularizacion == null)
                {
                    _lisLineasRegularizacion = new BindingList<DatosRegularizacionProrrataAmortizacion>();
                }
                return _lisLineasRegularizacion;
            }
            set
            {
                _lisLineasRegularizacion = value;
            }
        }

        /// <summary>
        /// Objeto que realiza las operaciones con la BD
        /// </summary>
        private IAsientoCierreRegularizacionProrrataAmortizacionDA _asientoCierreDA;

        #endregion Propiedades

        public AsientoCierreRegularizacionProrrataAmortizacion() : this(new AsientoCierreRegularizacionProrrataAmortizacionDA())
        {
        }

        public AsientoCierreRegularizacionProrrataAmortizacion(IAsientoCierreRegularizacionProrrataAmortizacionDA asientoCierreDA)
        {
            _asientoCierreDA = asientoCierreDA;
            InicializarAsientoCierreRegularizacionProrrataAmortizacion();
        }

        /// <summary>
        /// Inicializa los datos iniciales
        /// </summary>
        private void InicializarAsientoCierreRegularizacionProrrataAmortizacion()
        {
            _PeriodoRegularizacion = string.Empty;

            _dFechaAsiento = DateTime.Today;
            _ProrrataProvisional = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));
            _ProrrataDefinitivo = 0.0m;

            _CuentaAjustesPositivos = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtrgapii"));
            _CuentaAjustesNegativos = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtrganii"));
            _MostrarPartidasBaja = true;
            _ConceptoAsiento = "Regularización IVA declarado";

            //Obtencion del periodo que afecta a la regularización
            _PeriodoRegularizacion = PeriodoRegularizacion();
        }

        /// <summary>
        /// Para obtener los periodos (cuatrimestres) informados
        /// </summary>
        /// <returns></returns>
        private string PeriodoRegularizacion()
        {
            return _asientoCierreDA.ConsultarPeriodosIva(_lcEmpresa, _lcAny, _llEjercicioPartido);
        }

        /// <summary>
        /// Para saber si la fecha informada pertenece al último periodo de regularización
        /// </summary>
        private bool EsUltimoPeriodo()
        {
            return _asientoCierreDA.EsUltimoPeriodo(_lcEmpresa, _lcAny, _dFechaAsiento, _llEjercicioPartido);
        }

        /// <summary>
        /// Obtiene los asientos de cierre generados con anterioridad
        /// </summary>
        protected override List<IAsientos> _GetAsientosGeneradosAnteriormente()
        {
            List<IAsientos> listaDeAsientos = new List<IAsientos>();
            var grupos = _DatosRegularizacionAmortizacion
              .Where(r => r._Seleccionar)
              .GroupBy(r => new { r._Cuenta, r._Referencia, r._Tipo })
              .Select(x => new { x.Key._Cuenta, x.Key._Referencia, x.Key._Tipo });
            if (grupos != null)
            {
                foreach (var reg in grupos)
                {
                    DataTable ldtAsientos = _asientoCierreDA.ObtenerAsientosGeneradosAnteriormente(_lcEmpresa, _lcAny, reg._Cuenta, reg._Referencia);
                    if (ldtAsientos != null && ldtAsientos.Rows.Count > 0)
                    {
                        foreach (DataRow linea in ldtAsientos.Rows)
                        {
                            listaDeAsientos.Add(new Asientos(Convert.ToString(linea["asi"]), eTipoOrigenAsiento.EntradaAsientos));
                        }
                    }
                }
            }

            return listaDeAsientos;
        }

        /// <summary>
        /// Genera los asientos de la regularización
        /// </summary>
        private bool GenerarAsiento(int tnTipo, string tcCuenta, string tcReferencia)
        {

            // Nos quedamos con los datos de la agrupación actual
            List<DatosRegularizacionProrrataAmortizacion> lstIVA = _DatosRegularizacionAmortizacion.Where(d => d._Cuenta == tcCuenta && d._Referencia == tcReferencia).ToList();
            // The sum is signed. Lines with positive and negative differences in the same group
            // can offset each other, and a net of zero skips the entry.
            decimal lnDiferencia = lstIVA != null ? lstIVA.Sum(d => d._Diferencia) : 0;


            bool llGenerar = true;
            // This checks only the earlier entries for this account and reference, so the
            // question is asked only for groups that already have an entry.
            List<IAsientos> loAsientosAnteriores = new List<IAsientos>();
            DataTable ldtAnteriores = _asientoCierreDA.ObtenerAsientosGeneradosAnteriormente(_lcEmpresa, _lcAny, tcCuenta, tcReferencia);
            if (ldtAnteriores != null)
            {
                foreach (DataRow linea in ldtAnteriores.Rows)
                {
                    loAsientosAnteriores.Add(new Asientos(Convert.ToString(linea["asi"]), eTipoOrigenAsiento.EntradaAsientos));
                }
            }
            if (loAsientosAnteriores.Count > 0)
            {
                llGenerar = false;
                string lcMensaje = "Ya existe el asiento de regularización de bienes de inversión para la partida de amortización con cuenta " + tcCuenta +
                    " y referencia " + tcReferencia + " para el ejercicio actual." + Environment.NewLine + Environment.NewLine +
                    "¿Desea eliminarlo y generarlo de nuevo? ";
                // When "_EliminarAsientosGeneradosAnteriormente" is set, earlier entries are
                // replaced without asking. Otherwise answering No leaves them in place and no new
                // entry is created for this group.
                if (_EliminarAsientosGeneradosAnteriormente || FUNCTIONS._MessageBox(lcMensaje, "Asiento de regularización de bienes de inversión",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    llGenerar = true;

                    //Borrado de asientos existentes
                    foreach (IAsientos i in loAsientosAnteriores)
                    {
                        // Only entries that have lines are deleted. A failed delete keeps
                        // generation disabled and records that entry's error message.
                        if (i._Lineas.Count > 0)
                        {
                            if (!i._Delete())
                            {
                                llGenerar = false;
                                _MensajeError = i._Mensaje_Error;
                            }
                        }
                    }
                }
            }

            // Reaching the end without creating anything still returns true. This covers the case
            // where the earlier entries were removed and the new values give no difference.
            if (lstIVA != null && lstIVA.Count > 0 && lnDiferencia != 0 && llGenerar)
            {
                //Defino la cuenta
                string lcDefinicion = _ConceptoAsiento + " " + tcCuenta + " " + tcReferencia;
                
                //Creo el asiento
                Asientos loAsientoActual = _CrearAsiento(tnTipo, lstIVA, lnDiferencia, lcDefinicion);
                
                // If the save fails, the partial entry is deleted and false is returned. That
                // stops the group loop in "_Generar", which then deletes the entries generated so
                // far.
                if (!loAsientoActual._Save())
                {
                    _MensajeError = loAsientoActual._Mensaje_Error;
                    loAsientoActual._Delete();
                    loAsientoActual = null;
                    return false;
                }

                // Eliminamos los antiguos registros de la prorrata y informamos los resultados
                _asientoCierreDA.EliminarAsientoCierre(_lcEmpresa, tcCuenta, tcReferencia, _lcAny);
                _asientoCierreDA.InsertarAsientoCierre(_lcEmpresa, tcCuenta, tcReferencia, loAsientoActual._Lineas[0]._Asi, _lcAny);
                _asientoCierreDA.ActualizarPorcentajeProrrata(_lcEmpresa, tcCuenta, tcReferencia, _ProrrataDefinitivo, _ldPeriodoIni, _ldPeriodoFin);

                AsientoCierreGenerado loAsientoCierre = new AsientoCierreGenerado(loAsientoActual, "")
                {
                    Categoria = "Cierre y regularización bienes de inversión",
                    Descripcion = "Asiento de regularización prorrata (bienes de inversión)"
                };
                _oAsientosGenerados.Add(loAsientoCierre);

                loAsientoActual = null;
                return true;
            }

            // Devolvemos true porque si llega aquí es que se han eliminado los generados y no se tiene que crear el nuevo asiento (nuevos valores no tienen diferencia de IVA)
            return true;
        }

        /// <summary>
        /// Crear el asiento contable de la regularización
        /// </summary>
        private Asientos _CrearAsiento(int tnTipo, List<DatosRegularizacionProrrataAmortizacion> lstIVA, decimal lnDiferencia, string tcDefinicion)
        {
            // A positive net difference debits the input-tax account of each line and credits the
            // positive-adjustment account. A negative one does the reverse using absolute values,
            // so the entry balances against the net total.
            bool llDeudora = lnDiferencia > 0;
            Asientos loAsientoActual = null;

            //Creo el asiento
            loAsientoActual = new Asientos();
            loAsientoActual._New(eTipoOrigenAsiento.EntradaAsientos);
            // Type 0 is posted as VAT pro-rata regularisation with entry type "6". Any other type
            // is posted as IGIC with type "7".
            loAsientoActual._Tipo_mov = (tnTipo == 0 ? (int)eTipoMovimientoAsiento.RegularizacionProrrataIVA :
                (int)eTipoMovimientoAsiento.RegularizacionProrrataIGIC);
            loAsientoActual._Tipo = tnTipo == 0 ? "6" : "7";
            loAsientoActual._Fecha = _FechaAsiento;

            foreach (DatosRegularizacionProrrataAmortizacion r in lstIVA)
            {
                IAsientosLinea loLinea = loAsientoActual._AddLinea();
                loLinea._Cuenta = r._oTipoIva._Cta_IVA_Sop;
                loLinea._Definicion = tcDefinicion;

                if (llDeudora)
                {
                    // Each line uses its own signed difference under the group sign. If a line's
                    // sign differs from the net, its debit or credit amount here is negative.
                    loLinea._Debe = r._Diferencia;
                }
                else
                {
                    loLinea._Haber = Math.Abs(r._Diferencia);
                }
            }

            //Linea de contrapartida que corresponde a la cuenta de ajustes positivos/negativos
            IAsientosLinea loLinea2 = loAsientoActual._AddLinea();
            loLinea2._Cuenta = llDeudora ? _CuentaAjustesPositivos : _CuentaAjustesNegativos;
            loLinea2._Definicion = tcDefinicion;

            if (llDeudora)
            {
                loLinea2._Haber = lnDiferencia;
            }
            else
            {
                loLinea2._Debe = Math.Abs(lnDiferencia);
            }

            return loAsientoActual;
        }

        /// <summary>
        /// Obtiene las líneas contables asociadas a la regularización y los asientos eliminados de registros existentes.
        /// </summary>
        public override List<IAsientosLinea> _ObtenerLineasVirtuales()
        {
            List<IAsientosLinea> lisLineasVirtuales = new List<IAsientosLinea>();

            // Messages are turned off so that a preview never opens dialogs during validation.
            _MostrarMensajes = false;

            if (ValidacionesGeneracion())
            {
                // Cargamos las anotaciones de los asientos virtuales generados con anterioridad
                var grupos = _DatosRegularizacionAmortizacion
                    .Where(r => r._Seleccionar)
                    .GroupBy(r => new { r._Cuenta, r._Referencia, r._Tipo })
                    .Select(x => new { x.Key._Cuenta, x.Key._Referencia, x.Key._Tipo });
                if (grupos != null)
                {
                    foreach (var loReg in grupos)
                    {
                        // The reversal of every earlier entry is added once per group. With
                        // several selected groups, the same reversed lines appear several times in
                        // the preview.
                        if (_AsientosGeneradosAnteriormente.Count > 0)
                        {
                            foreach (Asientos asiento in _AsientosGeneradosAnteriormente)
                            {
                                foreach (IAsientosLinea Linea in asiento._Lineas)
                                {
                                    AsientosLinea loAsientoLinea = new AsientosLinea();
                                    loAsientoLinea._Cuenta = Linea._Cuenta;
                                    // Debit and credit are swapped so that the preview shows
                                    // earlier entries being cancelled.
                                    loAsientoLinea._Debe = Linea._Haber;
                                    loAsientoLinea._Haber = Linea._Debe;

                                    lisLineasVirtuales.Add(loAsientoLinea);
                                }
                            }
                        }

                        // Nos quedamos con los datos de la agrupación actual
                        List<DatosRegularizacionProrrataAmortizacion> lstIVA = _DatosRegularizacionAmortizacion.Where(d => d._Cuenta == loReg._Cuenta && d._Referencia == loReg._Referencia).ToList();
                        decimal lnDiferencia = lstIVA != null ? lstIVA.Sum(d => d._Diferencia) : 0;

                        if (lstIVA != null && lstIVA.Count > 0 && lnDiferencia != 0)
                        {
                            // Defino el concepto del asiento
                            string lcDefinicion = _ConceptoAsiento + " " + loReg._Cuenta + " " + loReg._Referencia;

                            // Creo el asiento
                            Asientos loAsientoActual = _CrearAsiento(loReg._Tipo, lstIVA, lnDiferencia, lcDefinicion);
                            lisLineasVirtuales.AddRange(loAsientoActual._Lineas);

                        }
                    }
                }
            }

            _MostrarMensajes = false;

            return lisLineasVirtuales;
        }

        /// <summary>
        /// Pregunta si quiere generar el asiento. Si se le muestra al usuario ese mensaje desde el momento de generación del virtual después no se volverá a mostrar
        /// </summary>
        private bool ContinuarGeneracion()
        {
            // When messages are disabled, for example after a preview, generation goes ahead
            // without asking.
            return (!_MostrarMensajes) ||
                (FUNCTIONS._MessageBox("¿Desea generar el asiento de regularización de bienes de inversión?", "Asiento de regularización de bienes de inversión", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Para la lista de ejercicios con los que realizar consulta
        /// </summary>
        /// <returns></returns>
        private string[] EjerciciosConsulta()
        {
            return _asientoCierreDA.ObtenerEjerciciosConsulta(_lcAny, _llEjercicioPartido);
        }

        /// <summary>
        /// Comprueba si la generación del asiento es valida
        /// </summary>
        /// <returns></returns>
        public override bool _Validar()
        {
            return ValidacionesGeneracion();
        }

        /// <summary>
        /// Comprueba si todo está correcto para la generación del asiento
        /// </summary>
        private bool ValidacionesGeneracion()
        {
            try
            {
                _MensajeError = "";
                _ControlErrors.Clear();

                // The header checks are exclusive, so only the first failing one is reported. Any
                // failure is then rethrown and handled in the catch block below.
                if (_ProrrataDefinitivo == 0)
                {
                    _MensajeError = "No se ha informado el % de prorrata definitivo.";
                    _ControlErrors.Add("_ProrrataDefinitivo", _MensajeError);
                }
                else if (string.IsNullOrWhiteSpace(_ConceptoAsiento))
                {
                    _MensajeError = "No se ha informado el concepto del asiento.";
                    _ControlErrors.Add("_ConceptoAsiento", _MensajeError);
                }
                else if (!FUNCTIONS._Fecha_Ejercicio(_FechaAsiento, true, _MostrarMensajes))
                {
                    _MensajeError = "La fecha no pertenece al ejercicio.";
                    _ControlErrors.Add("_FechaAsiento", _MensajeError);
                }
                else if (FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento))
                {
                    _MensajeError = string.Format("La fecha {0} pertenece a un mes que está cerrado.", _FechaAsiento.ToShortDateString());
                    _ControlErrors.Add("_FechaAsiento", _MensajeError);
                }

                if (string.IsNullOrEmpty(_MensajeError))
                {
                    if (_DatosRegularizacionAmortizacion == null || _DatosRegularizacionAmortizacion.Count == 0)
                    {
                        throw new Exception("No hay datos de bienes de inversión.");
                    }
                    else if (_DatosRegularizacionAmortizacion != null && _DatosRegularizacionAmortizacion.Count > 0)
                    {
                        // The zero-difference check covers every line, selected or not, using the
                        // net signed sum.
                        if (_DatosRegularizacionAmortizacion.Sum(lin => lin._Diferencia) == 0)
                        {
                            throw new Exception("No existen diferencias entre la cuota deducible obtenida del % de prorrata provisional, respecto la cuota deducible obtenida del % de prorrata definitivo.");
                        }
                    }

                    if (string.IsNullOrWhiteSpace(_CuentaAjustesPositivos) || string.IsNullOrWhiteSpace(_CuentaAjustesNegativos))
                    {
                        string lcMensaje = string.Empty;

                        if (string.IsNullOrWhiteSpace(_CuentaAjustesPositivos))
                        {
                            lcMensaje = "No se ha informado la cuenta de ajustes positivos";
                        }

                        if (string.IsNullOrWhiteSpace(_CuentaAjustesNegativos))
                        {
                            // This builds a single message naming one or both missing adjustment
                            // accounts, ending with a period.
                            lcMensaje = (!string.IsNullOrWhiteSpace(lcMensaje) ? lcMensaje + " y la cuenta de ajustes negativos." : "No se ha informado la cuenta de ajustes negativos.");
                        }
                        else if (!string.IsNullOrWhiteSpace(lcMensaje))
                        {
                            lcMensaje += ".";
                        }

                        throw new Exception(lcMensaje);
                    }
                }
                else
                {
                    throw new Exception(_MensajeError);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including the thrown checks, is turned into a false result with
                // its text kept in "_MensajeError". The text is shown to the user only when
                // messages are enabled.
                _MensajeError = ex.Message;
                if (_MostrarMensajes)
                {
                    _MensajeError = string.Format("No es posible generar el asiento de regularización de bienes de inversión.{0}{0}{1}", Environment.NewLine, _MensajeError);
                    FUNCTIONS._MessageBox(_MensajeError, "Asiento de regularización de bienes de inversión", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                return false;
            }
        }

        /// <summary>
        /// Obtiene la cadena de string que se mostrará en la confirmación para finalizar
        /// </summary>
        public override string _ObtenerCadenaConfirmacion()
        {
            return string.Format("- Regularización prorrata bienes de inversión {0}", Environment.NewLine);
        }

        /// <summary>
        /// Para calcular los datos de la pantalla
        /// </summary>
        public void _ObtenerCalculo()
        {
            // The list is cleared and nulled so that its getter creates an empty list if the query
            // returns no rows.
            _DatosRegularizacionAmortizacion.Clear();
            _DatosRegularizacionAmortizacion = null;

            DataTable ldtDatos; //Datos de la partida
            DataTable ldtFraCompra; //Datos de la factura de compra
            DataTable ldtDatosIVASoporById; // Datos IVA soportado de cada factura de compra

            ldtFraCompra = new DataTable();
            ldtDatosIVASoporById = new DataTable();

            // Fecha inicial de consulta para obtener el historico de los datos de prorrata
            DateTime ldtFechaConsulta = (DateTime)EW_GLOBAL._GetVariable("wd_prorrata_fini");
            // With a split fiscal year, the query never starts before the current accrual period.
            if (_llEjercicioPartido && ldtFechaConsulta < _ldPeriodoIni) ldtFechaConsulta = _ldPeriodoIni;

            // Fecha final de consulta para obtener el historico de los datos de prorrata
            DateTime? ldtFechaFinConsulta = (DateTime?)EW_GLOBAL._GetVariable("wd_prorrata_ffin");
            // An empty or future end date is capped at today.
            if (!ldtFechaFinConsulta.HasValue || ldtFechaFinConsulta > DateTime.Today) ldtFechaFinConsulta = DateTime.Today;

            ldtDatos = _asientoCierreDA.ObtenerDatosCalculo(_lcEmpresa, ldtFechaConsulta, ldtFechaFinConsulta.Value, _MostrarPartidasBaja, EjerciciosConsulta());

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDatos.Rows)
                {
                    // Factura de compra (RECC) / Ordenes pago (CJSOPOR)
                    ldtFraCompra = _asientoCierreDA.BuscarFacturaCompraRECC(Convert.ToString(row["empresa"]), Convert.ToString(row["proveedor"]), row["numfra"].ToString().Trim(),
                        _ldPeriodoIni, _ldPeriodoFin);

                    if (ldtFraCompra.Rows.Count > 0)
                    {
                        decimal lnImporte = 0.00m;
                        decimal lnIva = 0.00m;
                        decimal lnCuotaDeducible = 0.00m;

                        foreach (DataRow lRowFraCompra in ldtFraCompra.Rows)
                        {
                            // Only cash-basis invoices replace base, VAT and deductible quota with
                            // the cash-payment data. If any such invoice lacks data, the row is
                            // marked for removal.
                            if (Convert.ToBoolean(lRowFraCompra["critcaja"]))
                            {
                                ldtDatosIVASoporById = _asientoCierreDA.ObtenerDatosIvaCJSopor(Convert.ToString(lRowFraCompra["asi"]));

                                if (ldtDatosIVASoporById.Rows.Count > 0 && ldtDatosIVASoporById.Rows[0]["bimpo"] != DBNull.Value)
                                {
                                    lnImporte += Convert.ToDecimal(ldtDatosIVASoporById.Rows[0]["bimpo"]);
                                    lnIva += Convert.ToDecimal(ldtDatosIVASoporById.Rows[0]["iva"]);
                                    // The deductible quota uses the row's provisional pro-rata.
                                    // Example: VAT 210 at 60% gives 126.
                                    lnCuotaDeducible += Convert.ToDecimal(ldtDatosIVASoporById.Rows[0]["iva"]) * (Convert.ToDecimal(row["porcen_pro"]) / 100);
                                }
                                else
                                {
                                    row["eliminar"] = true;
                                }

                            }
                        }

                        // The amounts are overwritten only when the row is kept and the cash data
                        // added up to a non-zero base.
                        if (!Convert.ToBoolean(row["eliminar"]) && lnImporte != 0)
                        {
                            row["bimpo"] = lnImporte;
                            row["iva"] = lnIva;
                            row["cuota_dedu"] = lnCuotaDeducible;
                        }

                    }
                    // Si es del año y también del propio periodo se seleccionará
                    if (Convert.ToDateTime(row["fecha"]) >= _ldPeriodoIni && Convert.ToDateTime(row["fecha"]) <= _ldPeriodoFin)
                    {
                        row["seleccionar"] = true;
                        row["ejeractual"] = true;
                    }
                    else
                    {
                        // Ha cambiado en mas de 10 puntos el % de prorrata
                        if (Convert.ToDecimal(row["porcen_pro"]) + 10 < _ProrrataDefinitivo)
                        {
                            row["seleccionar"] = true;
                        }
                        if (Convert.ToDecimal(row["porcen_pro"]) - 10 > _ProrrataDefinitivo)
                        {
                            row["seleccionar"] = true;
                        }

                        // Si el ya se ha deducido la parte proporcional del IVA en otros 4 años
                        if (row["entrega"] != DBNull.Value && Convert.ToDateTime(row["fecha"]).Year >= Convert.ToInt32(_lcAny) - 4)
                        {
                            // No se seleccionará (por defecto)
                        }
                        else
                        {
                            row["seleccionar"] = true;
                            row["ejeractual"] = true;
                        }
                    }

                    row["asicierre"] = _asientoCierreDA.ObtenerAsientoCierre(Convert.ToString(row["empresa"]), Convert.ToString(row["cuenta"]),
                       Convert.ToString(row["referencia"]), _lcAny);

                }

                // Builds one line per account and reference pair, ordered by account and then
                // reference, leaving out rows flagged "eliminar". Per-row fields take the first
                // row of the group, while base and provisional quota are summed across the group.
                _DatosRegularizacionAmortizacion = new BindingList<DatosRegularizacionProrrataAmortizacion>(
                        ldtDatos.AsEnumerable()
                            .Where(row => !row.Field<bool>("eliminar"))
                            .GroupBy(row => new { cuenta = row.Field<string>("cuenta"), referencia = row.Field<string>("referencia") })
                            .OrderBy(grp => grp.Key.cuenta)
                            .ThenBy(grp => grp.Key.referencia)
                            .Select(grp => new DatosRegularizacionProrrataAmortizacion
                            {
                                _Cuenta = grp.Key.cuenta,
                                _Referencia = grp.Key.referencia,
                                _PorcentajeProrrata = grp.Select(r => r.Field<decimal>("porcen_pro")).First(),
                                _AsientoCierre = grp.Select(r => r.Field<string>("asicierre")).First(),
                                _Fecha = grp.Select(r => r.Field<DateTime>("fecha")).First(),
                                _Tipo = grp.Select(r => r.Field<int>("tipo")).First(),
                                _TipoIva = grp.Select(r => r.Field<string>("tipo_iva")).First(),
                                _NombreTipoIVA = grp.Select(r => r.Field<string>("Nombre")).First(),
                                _PorcenIVA = grp.Select(r => r.Field<decimal>("porcen_iva")).First(),
                                _Bimpo = grp.Sum(r => r.Field<decimal>("bimpo")),
                                _Seleccionar = grp.Select(r => r.Field<bool>("seleccionar")).First(),
                                _CuotaProvisional = grp.Sum(r => r.Field<decimal>("cuota_dedu")),
                                _CuotaDefinitiva =
                                    FUNCTIONS._Round(grp.Sum(r => r.Field<bool>("ejeractual") ? r.Field<decimal>("bimpo") * _ProrrataDefinitivo / 100 * r.Field<decimal>("porcen_iva") / 100 : r.Field<decimal>("iva")),
                                        Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")))
                            }).ToList());
            }

            // This line assumes the query returned a table. A null result would throw here.
            ldtDatos.Clear();
            ldtDatos = null;
        }

        /// <summary>
        /// Genera los asientos de la regularización
        /// </summary>
        /// <param name="tlVerAsiento">¿Se ha de mostrar el asiento tras generarlo?</param>
        /// <returns></returns>
        public override bool _Generar(bool tlVerAsiento)
        {
            _MensajeError = string.Empty;
            _oAsientosGenerados.Clear();

            if (!ValidacionesGeneracion())
            {
                // Si los datos no son válidos no realiza nada y devuelve false
                return false;
            }
            else if (ContinuarGeneracion())
            {
                bool llCorrecto = false;

                int lnContadorBarra = 1;

                var grupos = _DatosRegularizacionAmortizacion
                       .Where(r => r._Seleccionar)
                       .GroupBy(r => new { r._Cuenta, r._Referencia, r._Tipo })
                       .Select(x => new { x.Key._Cuenta, x.Key._Referencia, x.Key._Tipo });

                if (grupos != null)
                {
                    // Groups are keyed by account, reference and tax type. "GenerarAsiento"
                    // filters lines by account and reference only, so any IGIC/VAT split within
                    // one pair shares its lines.
                    _ProcessBar.InitGauge(0, grupos.Count(), "Generando asiento de regularización de bienes de inversión");

                    foreach (var reg in grupos)
                    {
                        _ProcessBar.UpdateGauge(lnContadorBarra++, "Generando asiento de regularización de bienes de inversión");
                        llCorrecto = GenerarAsiento(reg._Tipo, reg._Cuenta, reg._Referencia);

                        if (!llCorrecto)
                        {
                            break;
                        }
                    }

                    // When a group fails, the entries already generated in this run are deleted so
                    // that none are left half-done. Their closing links and percentage updates are
                    // not undone here.
                    if (!llCorrecto && _oAsientosGenerados != null && _oAsientosGenerados.Count > 0)
                    {
                        foreach (IAsientoCierreGenerado asientoCierreGenerado in _oAsientosGenerados)
                        {
                            ((IAsientos)asientoCierreGenerado)._Delete();
                        }
                    }
                }

                if (llCorrecto)
                {
                    // Actualización del histórico de prorrata? Sí solo se han seleccionado todos los registros
                    ActualizarHistoricoPrcProrrata(_DatosRegularizacionAmortizacion.Count(r => r._Seleccionar) == _DatosRegularizacionAmortizacion.Count);

                    if (_oAsientosGenerados != null)
                    {
                        if (_MostrarMensajes)
                        {
                            // More than one generated entry is reported as one for VAT and one for
                            // IGIC, whatever the actual count.
                            if (_oAsientosGenerados.Count == 1)
                            {
                                FUNCTIONS._MessageBox("Asiento generado.", "Asiento de regularización de bienes de inversión",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("Se han generado dos asientos de regularización de bienes de inversión, uno correspondiente a los registros de IVA y el otro a los de IGIC.",
                                    "Asiento de regularización de bienes de inversión", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                        }

                        if (tlVerAsiento && _oAsientosGenerados.Count > 0) { _oAsientosGenerados.First().Navegar._Execute(); }
                        // Entry data is released after the optional navigation to the first entry.
                        _oAsientosGenerados.ForEach(a => a.Asiento._DescargarDatos());
                    }
                }
                return llCorrecto;
            }

            return false;
        }

        /// <summary>
        /// Actualización del histórico de porcentaje de prorrata con los nuevos valores calculados
        /// </summary>
        /// <param name="tlTodos">Actualizar el histórico? Depende si están todas las líneas seleccionadas para regularizar en el mismo ejercicio</param>
        private void ActualizarHistoricoPrcProrrata(bool tlTodos)
        {

            #region obtenemos valores
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            bool llAplPrRetro = false, llBajPrRetro = false;
            int lnTipo = 1;
            DateTime? ldFechaDesde = null, ldFechaHasta = null;

            string ldFecha = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            string elMomento = DateTime.Now.ToString("HH:mm:ss");

            DataTable ldtInformacionPrProrrataEmpresa = _asientoCierreDA.ObtenerHistoricoPorcentajeProrrata(_lcEmpresa, DateTime.Today);
            // When there is no history row, the defaults are kept: no retroactive flags, no dates
            // and type 1.
            if (ldtInformacionPrProrrataEmpresa.Rows.Count > 0)
            {
                llAplPrRetro = Convert.ToBoolean(ldtInformacionPrProrrataEmpresa.Rows[0]["aplprorrat"]);
                llBajPrRetro = Convert.ToBoolean(ldtInformacionPrProrrataEmpresa.Rows[0]["bajprorrat"]);
                // Nunca se actualizará el % con el que entró la empresa a esta aplicación
                decimal lnPrcProrrat = Convert.ToDecimal(ldtInformacionPrProrrataEmpresa.Rows[0]["prcprorrat"]);

                object ldtTemp = ldtInformacionPrProrrataEmpresa.Rows[0]["finprorrat"];
                if (ldtTemp != DBNull.Value && ldtTemp != null) ldFechaDesde = (DateTime)ldtTemp;

                ldtTemp = ldtInformacionPrProrrataEmpresa.Rows[0]["ffiprorrat"];
                if (ldtTemp != DBNull.Value && ldtTemp != null) ldFechaHasta = (DateTime)ldtTemp;

                lnTipo = Convert.ToInt32(ldtInformacionPrProrrataEmpresa.Rows[0]["tipprorrat"]);
            }

            #endregion obtenemos valores

            // The company pro-rata is changed only when all lines were selected, the entry date is
            // in the last VAT period, and the user confirms. The company table, the global
            // variable and the history table are updated together.
            if (tlTodos && EsUltimoPeriodo() && FUNCTIONS._MessageBox("¿Desea actualizar el % de prorrata de la empresa?", "Asiento de regularización de bienes de inversión", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Actualización de la tabla de empresas con el nuevo porcentaje de prorrata
                _asientoCierreDA.ActualizarPorrataPrcEmpresa(_lcEmpresa, _ProrrataDefinitivo);

                // Actualización de la variable global con el nuevo porcentaje de prorrata
                EW_GLOBAL._SetVariable("wn_prorrata_porcen", _ProrrataDefinitivo);

                // Se inserta un registro en la tabla de nuevafact2_prcprorrata con los valores obtenidos.
                _asientoCierreDA.InsertarHistoricoPrcProrrata(_lcEmpresa, lcEjercicio, DateTime.Parse(ldFecha), elMomento, llAplPrRetro, ldFechaDesde, llBajPrRetro, ldFechaHasta, lnTipo, _ProrrataDefinitivo);
            }

        }
    }
}
