/*
 * Builds, recalculates and stores the depreciation schedule of one inventory item for either its
 * accounting or its tax table. The schedule is kept as yearly AmortizacionDetalle rows, each with
 * twelve monthly amounts and twelve posted flags. GenerarPlanAmortizacion clears the table when
 * that table's percentage is not positive, and otherwise runs CuotasActualizar. That pass loads
 * the stored rows, finds where unposted months begin and what is already amortized, and works out
 * the annual instalment. It then runs three overridable steps, renumbers the years, spreads any
 * amount amortized outside the table into the rows, saves, and updates the item's totals. The
 * steps share their results through protected fields, so they must run in that order after
 * CuotasInicializarVariables, and the reflection helpers at the end reach a month's amount or flag
 * by its number.
 */
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Interficies;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.reports;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.amortiza.Negocio.Clases
{
    /// <summary>
    /// Only the two Get methods leave storage alone; GenerarPlanAmortizacion rewrites both the
    /// stored table and the item's total and pending columns.
    /// </summary>
    public class AmortizacionCabecera : IMetodoAmortizacion
    {
        /// <summary>
        /// Read from the shared amortization settings each time an instance is built; a value above
        /// zero shifts months between the calendar and the fiscal year in CuotasActualizarPeriodos,
        /// CuotasReconstruirHistoricoValidarFechas and the monthly rebuild routines.
        /// </summary>
        protected readonly int _nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
        /// <summary>
        /// When false, CuotasActualizarPeriodos gives the first row the start year itself; when
        /// true, the year after it.
        /// </summary>
        protected readonly bool _lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
        /// <summary>
        /// Current fiscal year as text; numeric tests convert it with Convert.ToInt32, while the
        /// two monthly rebuild routines compare it as a string with the cut year.
        /// </summary>
        protected readonly string _lcEjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        /// <summary>
        /// Amount amortized before the table existed; CuotasObtenerDatos fills it only when it
        /// seeds an empty table, CuotasReconstruirHistorico spreads it and then sets it back to 0,
        /// and CuotasInicializarVariables does not touch it.
        /// </summary>
        protected decimal _nImporteHistorico = 0;
        /// <summary>
        /// _nPosicionMesInicial is the month, 1 to 12, where new instalments begin; _nPeriodoActual
        /// and _nPeriodoIndice hold the year and list index of the row where
        /// CuotasPermitirModificar stopped scanning.
        /// </summary>
        protected int _nCuotasPendientes = 0, _nPosicionMesInicial = 0, _nPeriodoActual = 0, _nPeriodoIndice = 0;
        /// <summary>
        /// _nCuotaAnual is the yearly instalment set by CuotasRecalcularPendiente; _nAcumuladoTotal
        /// sums the nonzero months of whole rows passed before the starting row, and
        /// _nAcumuladoMeses those of the row being scanned.
        /// </summary>
        protected decimal _nCuotaAnual = 0, _nCuotaMensual = 0, _nAcumuladoTotal = 0, _nAcumuladoMeses = 0;
        /// <summary>
        /// Amount and count of already amortized months that fall in the current fiscal year; the
        /// remaining-life formula adds them back so this year's instalment is recalculated as a
        /// whole.
        /// </summary>
        protected decimal _nPeriodoActualImporteAsentado = 0;
        protected int _nPeriodoActualCuotasAsentadas = 0;
        /// <summary>
        /// _nAmortizadoTotal sums every amount counted as amortized before the starting month; a
        /// nonzero value switches CuotasRecalcularPendiente to its remaining-value logic.
        /// </summary>
        protected decimal _nAmortizadoTotal = 0, _nFijo = 0, _nDiaIni = 0, _nDiaFin = 0;

        /// <summary>
        /// Rounding mask for totals; every derived instalment passes through its Redondeo.
        /// </summary>
        protected ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));

        /// <summary>
        /// Start of the working period; only its month is used, to decide whether the first row
        /// belongs to the previous fiscal year.
        /// </summary>
        protected DateTime _ld_periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        /// <summary>
        /// Yearly rows in order, first year at index 0; CuotasObtenerDatos replaces the whole list
        /// on each load, so a list handed out earlier is a different object from the one later
        /// steps change.
        /// </summary>
        protected internal BindingList<AmortizacionDetalle> _lisDetalleAmortiza = new BindingList<AmortizacionDetalle>();

        private string _cErrorMessage = string.Empty;
        /// <summary>
        /// Selects which stored table is read and written and which percentage and totals apply;
        /// GenerarPlanAmortizacion and the two Get methods set it before loading.
        /// </summary>
        public TablaAmortizacion TablaAmortizacion { get; set; }
        public Partidas PartidaInventario { get; set; }

        /// <summary>
        /// Decides how CuotasRecalcularPendiente picks its base: NoEstablecido asks the user and
        /// shows error boxes, ValorNeto and ImporteAmortizacion run without dialogs.
        /// </summary>
        private TipoCalculoCuota _eTipoCalculoCuota;
        public TipoCalculoCuota TipoCalculoCuota { get => _eTipoCalculoCuota; set => _eTipoCalculoCuota = value; }
        /// <summary>
        /// Last error text from CuotasRecalcularPendiente; set only in the NoEstablecido mode,
        /// together with the message box.
        /// </summary>
        public string _ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }

        /// <summary>
        /// Explicit interface implementation, so the data-access object can be read or replaced
        /// only through an IMetodoAmortizacion reference.
        /// </summary>
        IMetodoAmortizaDA IMetodoAmortizacion.MetodoAmortizaDA 
        { 
            get => _metodoAmortizaDA; 
            set => _metodoAmortizaDA = value; }

        private IMetodoAmortizaDA _metodoAmortizaDA;

        /// <summary>
        /// Starts with an empty Partidas and takes data access from the dependency injector, which
        /// needs a registration for IMetodoAmortizaDA.
        /// </summary>
        public AmortizacionCabecera()
        {
            PartidaInventario = new Partidas();
            _metodoAmortizaDA = DependencyInjector.Instance.Retrieve<IMetodoAmortizaDA>();
        }

        /// <summary>
        /// Keeps the given item and resolves data access from the injector like the parameterless
        /// constructor.
        /// </summary>
        public AmortizacionCabecera(Partidas partidas)
        {
            PartidaInventario = partidas;
            _metodoAmortizaDA = DependencyInjector.Instance.Retrieve<IMetodoAmortizaDA>();
        }

        /// <summary>
        /// Passes null for the item, which the next constructor replaces with an empty Partidas.
        /// </summary>
        public AmortizacionCabecera(IMetodoAmortizaDA metodoAmortizaDA) : this(null, metodoAmortizaDA)
        { }

        /// <summary>
        /// Takes data access from the caller instead of the injector.
        /// </summary>
        public AmortizacionCabecera(Partidas partidas, IMetodoAmortizaDA metodoAmortizaDA)
        {
            PartidaInventario = partidas ?? new Partidas();
            _metodoAmortizaDA = metodoAmortizaDA;
        }

        /// <summary>
        /// Reads the stored accounting table without seeding a row, so an item with no table gets
        /// an empty list and _nImporteHistorico is not loaded.
        /// </summary>
        public BindingList<AmortizacionDetalle> GetPlanAmortizacionContable()
        {
            TablaAmortizacion = Negocio.Clases.TablaAmortizacion.Contable;
            CuotasObtenerDatos(false);
            return _lisDetalleAmortiza;
        }

        /// <summary>
        /// Same as the accounting reader, for the tax table.
        /// </summary>
        public BindingList<AmortizacionDetalle> GetPlanAmortizacionFiscal()
        {
            TablaAmortizacion = Negocio.Clases.TablaAmortizacion.Fiscal;
            CuotasObtenerDatos(false);
            return _lisDetalleAmortiza;
        }

        /// <summary>
        /// Table name passed to every data-access call, taken from the enum value's description.
        /// </summary>
        public string GetNombreTablaAmortizacion()
        {
            return TablaAmortizacion._GetEnumDescription();
        }

        /// <summary>
        /// Returns what CuotasActualizar returns when the selected table's percentage is above
        /// zero; otherwise it deletes the stored table, resets the item's totals in memory and in
        /// the database, and returns false.
        /// </summary>
        public bool GenerarPlanAmortizacion(TablaAmortizacion tabla)
        {
            TablaAmortizacion = tabla;

            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                if (PartidaInventario._Porcentaje_Contable > 0)
                {
                    return CuotasActualizar();
                }

                // With no positive percentage there is no schedule: the stored rows are removed
                // before the totals are reset.
                _metodoAmortizaDA._EliminarTablaAmortizacion(PartidaInventario._Cuenta, PartidaInventario._Referencia, GetNombreTablaAmortizacion());

                // In memory the end date falls back to the start date and nothing counts as
                // amortized, mirroring the SQL fragment below.
                PartidaInventario._Fecha_Final_Amortizacion = PartidaInventario._Fecha_Inicio_Amortizacion;
                PartidaInventario._Total_Contable = 0;
                PartidaInventario._Pendiente_Contable = PartidaInventario._Importe;

                // The fragment completes an update of this item's row: IMPORTE is copied into the
                // pending column, the total and the table flag go to 0 and FIN_AMOR is reset to
                // INICI_AMOR.
                _metodoAmortizaDA._ActualizarDatosPartida(PartidaInventario._Cuenta, PartidaInventario._Referencia, " SET PDTECONT = IMPORTE , TOTALCONT = 0, TABLA_AM = 0, FIN_AMOR = INICI_AMOR ");
            }
            else
            {
                if (PartidaInventario._Porcentaje_Fiscal > 0)
                {
                    return CuotasActualizar();
                }

                _metodoAmortizaDA._EliminarTablaAmortizacion(PartidaInventario._Cuenta, PartidaInventario._Referencia, GetNombreTablaAmortizacion());

                // The tax table keeps no end date, so only its totals are reset here and in the
                // fragment below.
                PartidaInventario._Total_Fiscal = 0;
                PartidaInventario._Pendiente_Fiscal = PartidaInventario._Importe;

                _metodoAmortizaDA._ActualizarDatosPartida(PartidaInventario._Cuenta, PartidaInventario._Referencia, " SET PDTEFIS = IMPORTE , TOTALFIS = 0, TABLA_FI = 0 ");
            }

            // Reached only on the clearing paths, so false means no schedule was built.
            return false;
        }

        /// <summary>
        /// Runs one full recalculation pass. Order matters: variables are cleared, rows loaded with
        /// seeding, and only if CuotasPermitirModificar agrees do the three overridable steps,
        /// renumbering, saving and the end-date update run. It returns true in every case,
        /// including when nothing changed.
        /// </summary>
        private bool CuotasActualizar()
        {
            bool _lbIgual = false;
            CuotasInicializarVariables();
            // Seeding matters here: an empty table gets one row for the start year and loads the
            // already amortized total into _nImporteHistorico.
            CuotasObtenerDatos(true);

            if (CuotasPermitirModificar())
            {
                CuotasCalcularPrimerMes();
                CuotasCalcularPrimerEjercicio();
                CuotasCalcularRestoEjercicios();
                CuotasActualizarPeriodos();
                // True only when a historical amount was spread into the rows before saving.
                _lbIgual = CuotasGuardarCambios();

                // Runs only on a pass where recalculation was allowed, after the rows are saved.
                CuotasActualizarFechaFinalAmortizacion();
            }

            // A second pass starts from the rows just saved; CuotasReconstruirHistorico has set
            // _nImporteHistorico to 0 and the table now has rows, so that pass never rebuilds
            // history and never recurses again.
            if (_lbIgual)
                CuotasActualizar();

            return true;
        }

        /// <summary>
        /// Clears every per-pass result; _nImporteHistorico is not among them and keeps its value
        /// from earlier.
        /// </summary>
        private void CuotasInicializarVariables()
        {
            _nPeriodoActualCuotasAsentadas = 0;
            _nCuotasPendientes = 0;
            _nPosicionMesInicial = 0;
            _nPeriodoActual = 0;
            _nPeriodoIndice = 0;
            _nCuotaAnual = 0;
            _nCuotaMensual = 0;
            _nAcumuladoTotal = 0;
            _nAcumuladoMeses = 0;
            _nPeriodoActualImporteAsentado = 0;
            _nAmortizadoTotal = 0;
            _nFijo = 0;
            _nDiaIni = 0;
            _nDiaFin = 0;
        }

        /// <summary>
        /// Decides whether the schedule can be recalculated and from where. It finds the month
        /// after the last posted positive month, counts everything nonzero before that point as
        /// amortized, and returns false when all is covered or a disposal blocks the change;
        /// otherwise it passes the count of amortized months to CuotasRecalcularPendiente.
        /// </summary>
        private bool CuotasPermitirModificar()
        {
            int _tnMesBaja = 0, _tnPeriodoBaja = 0, _nContCuotasAsentadas = 0;

            // With no rows nothing is counted, and the start falls back to the start date's month
            // below unless one of the checks returns false.
            if (_lisDetalleAmortiza.Count > 0)
            {
                decimal tnImporte = 0;

                // Backward scan from month 12 of the last row for the latest posted month; the
                // month after it becomes the starting point.
                for (int i = _lisDetalleAmortiza.Count - 1; i >= 0; i--)
                {
                    for (int j = 12; j > 0; j--)
                    {
                        var _lAsentado = GetPropertiesBool(i, j);
                        tnImporte = GetPropertiesDecimal(i, j);

                        // Only positive posted amounts mark the point; posted months of zero or
                        // negative amount are passed over.
                        if (_lAsentado && tnImporte > 0)
                        {
                            _tnMesBaja = j;
                            _tnPeriodoBaja = Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo);

                            // Month 12 rolls over: posting up to month 12 of year Y gives month 1
                            // of Y+1, a year that may have no row yet.
                            if (_tnMesBaja == 12)
                            {
                                _tnMesBaja = 1;
                                _tnPeriodoBaja++;
                                break;
                            }

                            _tnMesBaja++;
                            break;
                        }
                    }

                    // The inner break only leaves the month loop, so this stops the row loop once
                    // a posted month was found.
                    if (_tnMesBaja > 0)
                        break;
                }

                // Forward scan that stops at the first unposted nonzero month matching the
                // starting point, or at the first one at all when nothing is posted; every other
                // nonzero month before it counts as amortized, posted or not.
                for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
                {
                    // Restarted per row so only whole rows passed over reach _nAcumuladoTotal; the
                    // row holding the start is left out of it.
                    _nAcumuladoMeses = 0;
                    for (int j = 1; j <= 12; j++)
                    {
                        var _lAsentado = GetPropertiesBool(i, j);
                        tnImporte = GetPropertiesDecimal(i, j);
                        // Left pointing at the row where the scan stopped, or at the last row when
                        // no start was found.
                        _nPeriodoActual = Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo);
                        _nPeriodoIndice = i;

                        if (!_lAsentado && tnImporte != 0)
                        {
                            // Nothing posted anywhere: the first unposted nonzero month starts the
                            // recalculation.
                            if (_tnPeriodoBaja == 0 && _tnMesBaja == 0)
                            {
                                _nPosicionMesInicial = j;
                                _nPeriodoActualImporteAsentado = 0;
                                _nPeriodoActualCuotasAsentadas = 0;
                                break;
                            }
                            else if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) == _tnPeriodoBaja && j == _tnMesBaja)
                            {
                                // Exact match with the month after the last posted one; since a
                                // match clears the current-year figures, they stay nonzero only
                                // when the start lies in a later year than the current one or no
                                // start is found.
                                _nPosicionMesInicial = j;
                                _nPeriodoActualImporteAsentado = 0;
                                _nPeriodoActualCuotasAsentadas = 0;
                                break;
                            }
                            else if (tnImporte != 0)
                            {
                                // An unposted month before the starting point still counts as
                                // amortized, so earlier gaps are not recalculated.
                                _nAcumuladoMeses += tnImporte;
                                _nAmortizadoTotal += tnImporte;
                                _nContCuotasAsentadas++;

                                // Current fiscal year months are also counted apart for the
                                // remaining-life formula in CuotasRecalcularPendiente.
                                if (_nPeriodoActual == Convert.ToInt32(_lcEjercicioActual))
                                {
                                    _nPeriodoActualImporteAsentado += tnImporte;
                                    _nPeriodoActualCuotasAsentadas++;
                                }
                            }
                        }
                        else if (tnImporte != 0)
                        {
                            _nAcumuladoMeses += tnImporte;
                            _nAmortizadoTotal += tnImporte;
                            _nContCuotasAsentadas++;

                            if (_nPeriodoActual == Convert.ToInt32(_lcEjercicioActual))
                            {
                                _nPeriodoActualImporteAsentado += tnImporte;
                                _nPeriodoActualCuotasAsentadas++;
                            }
                        }
                    }

                    // Start found: stop before this row's months are added to _nAcumuladoTotal.
                    if (_nPosicionMesInicial > 0)
                        break;

                    _nAcumuladoTotal += _nAcumuladoMeses;
                }
            }

            // No start inside the rows, for instance when posting reached month 12 of the last
            // row.
            if (_nPosicionMesInicial == 0)
            {
                // Whole amount covered and no historical amount to spread: nothing to recalculate.
                if (_nAcumuladoTotal == PartidaInventario._Importe && _nImporteHistorico == 0)
                    return false;

                // A disposal date blocks recalculation unless the disposal entry holds the one
                // value tested here.
                if (PartidaInventario._Fecha_Baja_Amortizacion != null && PartidaInventario._Asi_Baja_Amortización != "CONTAPLUS")
                    return false;

                // Recalculation then begins in the calendar month of the start date.
                _nPosicionMesInicial = PartidaInventario._Fecha_Inicio_Amortizacion.Month;
            }

            return CuotasRecalcularPendiente(_nContCuotasAsentadas);
        }

        /// <summary>
        /// Sets _nCuotaAnual and returns true, or returns false when the percentage is zero or more
        /// months are amortized than the useful life holds. With something amortized it may use the
        /// remaining net value; with nothing amortized the instalment is the item amount times the
        /// percentage.
        /// </summary>
        private bool CuotasRecalcularPendiente(int tnCuotasAsentadas)
        {
            decimal _lnPorcentaje = ObtenerPorcentaje();

            if (_nAmortizadoTotal != 0)
            {
                DialogResult _ldlgResult;

                // A zero percentage gives no useful life, so the pass stops; the message appears
                // only in the interactive mode.
                if (_lnPorcentaje == 0)
                {
                    if (TipoCalculoCuota == TipoCalculoCuota.NoEstablecido)
                    {
                        string lcMessage = $"El porcentaje {TablaAmortizacion} para la cuenta {PartidaInventario._Cuenta} con referencia {PartidaInventario._Referencia} es cero.";

                        FUNCTIONS._MessageBox(lcMessage, "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _ErrorMessage = lcMessage;
                    }

                    return false;
                }

                // ValorNeto and ImporteAmortizacion answer the question for the caller; any other
                // value asks the user, with No as the default button.
                switch (TipoCalculoCuota)
                {
                    case TipoCalculoCuota.ValorNeto:
                        _ldlgResult = DialogResult.Yes;
                        break;
                    case TipoCalculoCuota.ImporteAmortizacion:
                        _ldlgResult = DialogResult.No;
                        break;
                    case TipoCalculoCuota.NoEstablecido:
                    default:
                        _ldlgResult = FUNCTIONS._MessageBox($"Se va a calcular para la cuenta {PartidaInventario._Cuenta} con referencia {PartidaInventario._Referencia} la nueva cuota {TablaAmortizacion.ToString().ToLower()}, si desea que el cálculo se realice a partir del valor neto pendiente de contabilizar pulse SI, si desea que dicho cálculo se realice a partir del importe de la partida de inventario pulse NO.",
                            "Partidas de inventario", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        break;
                }

                if (_ldlgResult == DialogResult.Yes)
                {
                    // Useful life in months, truncated: 25% gives 100/25*12 = 48 instalments.
                    int _nCuotasTotales = Convert.ToInt32(Math.Floor((100 / _lnPorcentaje) * 12));

                    // With as many or more months amortized than the life holds, no instalment is
                    // left to spread.
                    if (tnCuotasAsentadas >= _nCuotasTotales)
                    {
                        if (TipoCalculoCuota == TipoCalculoCuota.NoEstablecido)
                        {
                            string lcMessage = $"El número de cuotas totales para la cuenta {PartidaInventario._Cuenta} con referencia {PartidaInventario._Referencia} es inferior al número de cuotas amortizadas.";
                            FUNCTIONS._MessageBox(lcMessage, "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            _ErrorMessage = lcMessage;
                        }
                        return false;
                    }

                    // Remaining-life instalment: what is left plus what was already posted this
                    // year is spread over the instalments still due, then scaled to a year.
                    // Example: importe 1000 with 400 amortised, 20% gives 60 total instalments; with
                    // 30 posted, 10 of them this year holding 200, the result is
                    // (1000-400+200)/(60-30+10)*12 = 240.
                    _nCuotaAnual = _oMascaraImporte.Redondeo((PartidaInventario._Importe - _nAmortizadoTotal + _nPeriodoActualImporteAsentado) / (_nCuotasTotales - tnCuotasAsentadas + _nPeriodoActualCuotasAsentadas) * 12);
                }
                else
                {
                    // Based on the item amount instead: importe 1000 at 20% gives 200 a year
                    // whatever is already amortized.
                    _nCuotaAnual = _oMascaraImporte.Redondeo(PartidaInventario._Importe * (_lnPorcentaje / 100));
                }
            }
            else
            {
                // Nothing amortized yet, so the current-year figures are dropped and the plain
                // percentage applies.
                _nCuotaAnual = _oMascaraImporte.Redondeo(PartidaInventario._Importe * (_lnPorcentaje / 100));
                _nPeriodoActualImporteAsentado = 0;
                _nPeriodoActualCuotasAsentadas = 0;
            }

            // Floor on the yearly instalment that keeps its sign: 0.05 becomes 0.12 and -0.05
            // becomes -0.12; 0.12 is 0.01 for each of twelve months.
            if (Math.Abs(_nCuotaAnual) < 0.12M)
            {
                if (_nCuotaAnual >= 0)
                {
                    _nCuotaAnual = 0.12M;
                }
                else
                {
                    _nCuotaAnual = -0.12M;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty in this class; the first of three overridable steps, called once _nCuotaAnual and
        /// _nPosicionMesInicial are set for the loaded rows.
        /// </summary>
        protected internal virtual void CuotasCalcularPrimerMes()
        {
        }

        /// <summary>
        /// Empty in this class; the second overridable step, between the first-month and
        /// remaining-year steps.
        /// </summary>
        protected internal virtual void CuotasCalcularPrimerEjercicio()
        {
        }

        /// <summary>
        /// Empty in this class; the last overridable step before the rows are renumbered and saved.
        /// </summary>
        protected internal virtual void CuotasCalcularRestoEjercicios()
        {
        }

        /// <summary>
        /// Renumbers the rows with consecutive years. The base is the start date's year, one less
        /// when the start month precedes the working period's month and a displacement is set, and
        /// one less again unless the displacement is inverse; each row then takes the next year.
        /// </summary>
        private void CuotasActualizarPeriodos()
        {
            int _lnEjercicio = PartidaInventario._Fecha_Inicio_Amortizacion.Year;
            // Example: start in month 3, working period from month 7, displacement 6, not inverse:
            // start year Y drops to Y-1, then to Y-2, so the first row becomes Y-1.
            if (PartidaInventario._Fecha_Inicio_Amortizacion.Month < _ld_periodoini.Month && _nDesplazamientoInicial > 0)
                _lnEjercicio--;

            if (!_lDesplazamientoInverso)
                _lnEjercicio--;

            foreach (AmortizacionDetalle _dtrAmortiza in _lisDetalleAmortiza)
            {
                _lnEjercicio++;
                _dtrAmortiza._Periodo = Convert.ToString(_lnEjercicio);
            }
        }

        /// <summary>
        /// Only the accounting table stores an end date; the item's current end date is written
        /// unchanged.
        /// </summary>
        protected virtual void CuotasActualizarFechaFinalAmortizacion()
        {
            if (TablaAmortizacion == TablaAmortizacion.Contable)
                _metodoAmortizaDA._ActualizarFechaFinalAmortizacion(PartidaInventario._Cuenta, PartidaInventario._Referencia, PartidaInventario._Fecha_Final_Amortizacion);
        }

        /// <summary>
        /// Replaces the stored table with the list: deletes it, spreads any historical amount into
        /// the rows, inserts every row, then sets the item's total and pending columns from the
        /// posted amounts. It returns the spreading result, which CuotasActualizar uses to start a
        /// second pass.
        /// </summary>
        private bool CuotasGuardarCambios()
        {
            decimal _lnCuota = 0.0M;

            // The stored rows are removed first so the loop below can insert every row of the
            // list.
            _metodoAmortizaDA._EliminarTablaAmortizacion(PartidaInventario._Cuenta, PartidaInventario._Referencia, GetNombreTablaAmortizacion());

            // Runs before the inserts, so the rows it adds or reshapes are saved too.
            bool _lbReconstruccionExitosa = CuotasReconstruirHistorico();

            foreach (AmortizacionDetalle _dtrAmortiza in _lisDetalleAmortiza)
            {
                _dtrAmortiza._Insert();

                // Type 2 items are posted yearly, so only the annual flag counts; other types add
                // each posted month.
                if (PartidaInventario._Tipo_Amortizacion == 2)
                {
                    if (_dtrAmortiza._AsentadoAnual)
                        _lnCuota += _dtrAmortiza._ImporteAnual;
                }
                else
                {
                    if (_dtrAmortiza._AsentadoMes01)
                        _lnCuota += _dtrAmortiza._ImporteMes01;

                    if (_dtrAmortiza._AsentadoMes02)
                        _lnCuota += _dtrAmortiza._ImporteMes02;

                    if (_dtrAmortiza._AsentadoMes03)
                        _lnCuota += _dtrAmortiza._ImporteMes03;

                    if (_dtrAmortiza._AsentadoMes04)
                        _lnCuota += _dtrAmortiza._ImporteMes04;

                    if (_dtrAmortiza._AsentadoMes05)
                        _lnCuota += _dtrAmortiza._ImporteMes05;

                    if (_dtrAmortiza._AsentadoMes06)
                        _lnCuota += _dtrAmortiza._ImporteMes06;

                    if (_dtrAmortiza._AsentadoMes07)
                        _lnCuota += _dtrAmortiza._ImporteMes07;

                    if (_dtrAmortiza._AsentadoMes08)
                        _lnCuota += _dtrAmortiza._ImporteMes08;

                    if (_dtrAmortiza._AsentadoMes09)
                        _lnCuota += _dtrAmortiza._ImporteMes09;

                    if (_dtrAmortiza._AsentadoMes10)
                        _lnCuota += _dtrAmortiza._ImporteMes10;

                    if (_dtrAmortiza._AsentadoMes11)
                        _lnCuota += _dtrAmortiza._ImporteMes11;

                    if (_dtrAmortiza._AsentadoMes12)
                        _lnCuota += _dtrAmortiza._ImporteMes12;
                }
            }

            // Pending is computed in SQL as the stored IMPORTE minus the posted sum, which is
            // formatted through the data-access object.
            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                string _lcSQL = $" SET TOTALCONT = {_metodoAmortizaDA.SQLString(_lnCuota)}, PDTECONT = IMPORTE - {_metodoAmortizaDA.SQLString(_lnCuota)}";
                _metodoAmortizaDA._ActualizarDatosPartida(PartidaInventario._Cuenta, PartidaInventario._Referencia, _lcSQL);
            }
            else
            {
                string _lcSQL = $" SET TOTALFIS = {_metodoAmortizaDA.SQLString(_lnCuota)}, PDTEFIS = IMPORTE - {_metodoAmortizaDA.SQLString(_lnCuota)}";
                _metodoAmortizaDA._ActualizarDatosPartida(PartidaInventario._Cuenta, PartidaInventario._Referencia, _lcSQL);
            }

            return _lbReconstruccionExitosa;
        }

        /// <summary>
        /// Spreads _nImporteHistorico, the amount amortized before the table existed, over the rows
        /// as posted months. It returns false without changes when there is none or it exceeds the
        /// item amount in magnitude; otherwise it picks a cut period, distributes the amount and
        /// returns true.
        /// </summary>
        private bool CuotasReconstruirHistorico()
        {
            // Nothing to spread, or more than the item amount: the rows stay as loaded.
            if (_nImporteHistorico == 0 || Math.Abs(_nImporteHistorico) > Math.Abs(PartidaInventario._Importe))
                return false;

            string _lcPeriodoCorte = CuotasReconstruirHistoricoValidarFechas();

            // True when the yearly totals of rows up to the cut don't reach the historical amount,
            // which selects the normal routines; false selects the reverse ones, which spread the
            // amount evenly over the months up to the cut.
            if (CuotasReconstruirHistoricoTipoRepartoAcumulado(_lcPeriodoCorte))
            {
                // Type 2 is yearly, any other type monthly.
                if (PartidaInventario._Tipo_Amortizacion == 2)
                    CuotasReconstruirHistoricoAnualNormal(_lcPeriodoCorte);
                else
                    CuotasReconstruirHistoricoMensualNormal(_lcPeriodoCorte);
            }
            else
            {
                if (PartidaInventario._Tipo_Amortizacion == 2)
                    CuotasReconstruirHistoricoAnualReverse(_lcPeriodoCorte);
                else
                    CuotasReconstruirHistoricoMensualReverse(_lcPeriodoCorte);
            }

            // A historical amount below the item amount leaves months to follow: a last row with
            // month 12 filled gets a placeholder year, otherwise its empty months are filled.
            if (_nImporteHistorico != PartidaInventario._Importe)
            {
                if (_lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._ImporteMes12 != 0)
                {
                    CuotasAgregarPeriodos();
                }
                else
                {
                    // Each zero month of the last row gets 1 and the annual total grows by the
                    // same count, three for months 10 to 12 empty.
                    for (int i = 1; i <= 12; i++)
                    {
                        if (GetPropertiesDecimal(_lisDetalleAmortiza.Count - 1, i) == 0)
                        {
                            _lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._ImporteAnual += 1;
                            SetPropertiesDecimal(_lisDetalleAmortiza.Count - 1, i, 1);
                        }
                    }
                }
            }

            _nImporteHistorico = 0; //Para que no vuelva a sumar al método principal;

            return true;
        }

        /// <summary>
        /// Returns the cut year: the current fiscal year when the first row is that year, the
        /// previous one otherwise. It also turns the period kept in _Concepto2, year then two-digit
        /// month, into a fiscal period, clears it when it precedes the first row, falls on an empty
        /// month of the first row or lies after the current year, and extends the rows toward it.
        /// </summary>
        private string CuotasReconstruirHistoricoValidarFechas()
        {
            string _lcPeriodoCorte;
            if (Convert.ToInt32(_lisDetalleAmortiza[0]._Periodo) == Convert.ToInt32(_lcEjercicioActual))
            {
                _lcPeriodoCorte = Convert.ToString(Convert.ToInt32(_lcEjercicioActual));
            } else{
                _lcPeriodoCorte = Convert.ToString(Convert.ToInt32(_lcEjercicioActual) - 1);
            }

            // Captured before the shift below, so the later checks read the unshifted year and
            // month.
            string _lcPeriodoHistorico = PartidaInventario._Concepto2.Trim();
            // For monthly items with a displacement, the calendar month is turned into a fiscal
            // month.
            if (_nDesplazamientoInicial > 0 && PartidaInventario._Tipo_Amortizacion == 1 && _lcPeriodoHistorico.Length > 5)
            {
                int _lnEjer = Convert.ToInt32(_lcPeriodoHistorico.Substring(0, 4));
                int _lnPer = Convert.ToInt32(_lcPeriodoHistorico.Substring(4, 2));

                // Example with displacement 6: month 8 moves to the next year as (8-6+12) mod 12 =
                // 2, while month 3 keeps its year and becomes (3-6+12) mod 12 = 9.
                if (_lnPer > _nDesplazamientoInicial)
                    _lnEjer++;

                // A remainder of 0, from a month equal to the displacement, is written as 12 and
                // the year is kept.
                Math.DivRem(_lnPer - _nDesplazamientoInicial + 12, 12, out var _lnResto);
                PartidaInventario._Concepto2 = Convert.ToString(_lnEjer) + Convert.ToString(_lnResto == 0 ? 12 : _lnResto).PadLeft(2, '0');
            }

            if (_lcPeriodoHistorico.Length > 3)
            {
                // Each of these tests can empty _Concepto2, and an empty value makes the rebuild
                // routines fall back to the cut year.
                if (Convert.ToInt32(_lisDetalleAmortiza[0]._Periodo) > Convert.ToInt32(_lcPeriodoHistorico.Substring(0, 4)))
                    PartidaInventario._Concepto2 = "";
                // For monthly items the stored month must hold an amount in the first row, else
                // the period is dropped.
                if (PartidaInventario._Tipo_Amortizacion == 1 && Convert.ToInt32(_lisDetalleAmortiza[0]._Periodo) == Convert.ToInt32(_lcPeriodoHistorico.Substring(0, 4)) && _lcPeriodoHistorico.Length > 5 && GetPropertiesDecimal(0, Convert.ToInt32(_lcPeriodoHistorico.Substring(4, 2))) == 0)
                    PartidaInventario._Concepto2 = "";
                if (Convert.ToInt32(_lcEjercicioActual) < Convert.ToInt32(_lcPeriodoHistorico.Substring(0, 4)))
                    PartidaInventario._Concepto2 = "";

                // Rows are extended only while a period is kept and the historical amount is below
                // the item amount.
                if (!string.IsNullOrWhiteSpace(PartidaInventario._Concepto2) && _nImporteHistorico != PartidaInventario._Importe)
                {
                    if (_lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._ImporteMes12 != 0)
                    {
                        // One placeholder year per year between the last row and the historical
                        // year: a last row two years before it adds two rows.
                        for (int i = Convert.ToInt32(_lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._Periodo); i < Convert.ToInt32(_lcPeriodoHistorico.Substring(0, 4)); i++)
                        {
                            CuotasAgregarPeriodos();
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= 12; i++)
                        {
                            if (GetPropertiesDecimal(_lisDetalleAmortiza.Count - 1, i) == 0)
                            {
                                _lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._ImporteAnual += 1;
                                SetPropertiesDecimal(_lisDetalleAmortiza.Count - 1, i, 1);
                            }
                        }
                    }
                }
            }

            return _lcPeriodoCorte;
        }

        /// <summary>
        /// Appends the following year with 1 in every month and 12 as annual total, giving the
        /// later routines nonzero months to count and fill.
        /// </summary>
        private void CuotasAgregarPeriodos()
        {
            AmortizacionDetalle _lBenef = new AmortizacionDetalle(this, Convert.ToInt32(_lisDetalleAmortiza[_lisDetalleAmortiza.Count - 1]._Periodo) + 1)
            {
                _ImporteAnual = 12,
                _ImporteMes01 = 1,
                _ImporteMes02 = 1,
                _ImporteMes03 = 1,
                _ImporteMes04 = 1,
                _ImporteMes05 = 1,
                _ImporteMes06 = 1,
                _ImporteMes07 = 1,
                _ImporteMes08 = 1,
                _ImporteMes09 = 1,
                _ImporteMes10 = 1,
                _ImporteMes11 = 1,
                _ImporteMes12 = 1
            };
            _lisDetalleAmortiza.Add(_lBenef);
        }

        /// <summary>
        /// Counts the nonzero months of every row up to the cut year and lets
        /// CuotasReconstruirHistoricoAjustarReverse spread the historical amount evenly over them.
        /// </summary>
        private void CuotasReconstruirHistoricoAnualReverse(string lcPeriodoCorte)
        {
            int _lnNumeroCuotas = 0;
            decimal _lnTotalAmortiDesc = 0;

            // A stored period overrides the cut; a month at or below the displacement belongs to
            // the previous fiscal year, so with displacement 6 month 04 of year Y gives Y-1.
            if (PartidaInventario._Concepto2.Trim().Length > 5)
            {
                lcPeriodoCorte = PartidaInventario._Concepto2.Trim().Substring(0, 4);
                string lcPeriodo = PartidaInventario._Concepto2.Trim().Substring(4, 2);
                int _lnResto = Convert.ToInt32(lcPeriodoCorte);

                if (Convert.ToInt32(lcPeriodo) <= _nDesplazamientoInicial)
                    _lnResto--;

                lcPeriodoCorte = Convert.ToString(_lnResto);
            }

            // Months holding an amount in rows up to the cut year are the ones that will receive
            // an even share.
            for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
            {
                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    for (int j = 1; j <= 12; j++)
                    {
                        if (GetPropertiesDecimal(i, j) != 0)
                            _lnNumeroCuotas++;
                    }
                }
            }

            CuotasReconstruirHistoricoAjustarReverse(lcPeriodoCorte, _lnTotalAmortiDesc, _lnNumeroCuotas);
        }

        /// <summary>
        /// Spreads _nImporteHistorico evenly over the first lnNumeroCuotas nonzero months of the
        /// rows up to the cut, marking each posted, and puts the rounding difference of the final
        /// share on a month of the first row.
        /// </summary>
        private void CuotasReconstruirHistoricoAjustarReverse(string lcPeriodoCorte, decimal lnTotalAmorti, int lnNumeroCuotas)
        {
            // Example with a cent mask: 100 over 3 months gives 33.33, 33.33, and then the last
            // month becomes 100 - 66.66 = 33.34 with 0.01 added to the annual total.
            decimal _lnCuotaMensual = _oMascaraImporte.Redondeo((_nImporteHistorico / lnNumeroCuotas));

            // When rounding up would overshoot before the last month, one cent per month is used
            // instead: with a cent mask 0.35 over 10 rounds to 0.04, and 0.04*9 = 0.36 exceeds
            // 0.35, so 0.01 applies.
            if (_nImporteHistorico > 0)
            {
                if (_lnCuotaMensual * (lnNumeroCuotas - 1) > _nImporteHistorico)
                    _lnCuotaMensual = 0.01M;
            }
            else
            {
                if (_lnCuotaMensual * (lnNumeroCuotas - 1) < _nImporteHistorico)
                    _lnCuotaMensual = -0.01M;
            }

            for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
            {
                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    // Each row up to the cut is rebuilt from zero and marked posted for the year.
                    _lisDetalleAmortiza[i]._ImporteAnual = 0;
                    _lisDetalleAmortiza[i]._AsentadoAnual = true;

                    for (int j = 1; j <= 12; j++)
                    {
                        if (GetPropertiesDecimal(i, j) != 0)
                        {
                            SetPropertiesBool(i, j, true);
                            SetPropertiesDecimal(i, j, _lnCuotaMensual);
                            _lisDetalleAmortiza[i]._ImporteAnual += _lnCuotaMensual;

                            // The last share takes whatever is left of the historical amount,
                            // lnTotalAmorti holding what earlier months got.
                            if (lnNumeroCuotas == 1)
                            {
                                if (_lnCuotaMensual == 0)
                                {
                                    SetPropertiesDecimal(i, j, (_nImporteHistorico - lnTotalAmorti));
                                    _lisDetalleAmortiza[i]._ImporteAnual += _nImporteHistorico - lnTotalAmorti - _lnCuotaMensual;
                                }
                                else
                                {
                                    // In the first row the final month itself is overwritten; from
                                    // later rows the difference goes to month 12 of the first row,
                                    // and the first row's annual total takes it in both cases.
                                    if (i == 0)
                                    {
                                        SetPropertiesDecimal(0, j, (_nImporteHistorico - lnTotalAmorti));
                                    }
                                    else
                                    {
                                        SetPropertiesDecimal(0, 12, (_nImporteHistorico - lnTotalAmorti));
                                    }
                                    _lisDetalleAmortiza[0]._ImporteAnual += _nImporteHistorico - lnTotalAmorti - _lnCuotaMensual;
                                }

                                lnTotalAmorti += _nImporteHistorico - lnTotalAmorti;
                                break;
                            }
                            else
                            {
                                // Otherwise the share is counted and one fewer month remains.
                                lnTotalAmorti += _lnCuotaMensual;
                                lnNumeroCuotas--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Monthly variant of the reverse spread: counts nonzero months up to and including the cut
        /// month of the cut year, then spreads the historical amount over them.
        /// </summary>
        private void CuotasReconstruirHistoricoMensualReverse(string lcPeriodoCorte)
        {
            int _lnNumeroCuotas = 0;
            decimal _lnTotalAmortiDesc = 0;
            // Without a stored period or a current-year cut, the cut year is counted through month
            // 12.
            string lcPeriodoCorteMes = "12";

            // A stored period gives the cut year and, from the rest of the text, the cut month.
            if (PartidaInventario._Concepto2.Trim().Length > 5)
            {
                lcPeriodoCorte = PartidaInventario._Concepto2.Trim().Substring(0, 4);
                lcPeriodoCorteMes = PartidaInventario._Concepto2.Trim().Substring(4);
            }
            else if (lcPeriodoCorte == _lcEjercicioActual)
            {
                // In the current year the cut month is today's month shifted by the displacement:
                // month 11 with displacement 3 gives (11+3) mod 12 = 2.
                if (_nDesplazamientoInicial > 0)
                {
                    Math.DivRem(DateTime.Today.Month + _nDesplazamientoInicial, 12, out var _lnResto);
                    lcPeriodoCorteMes = Convert.ToString(_lnResto == 0 ? 12 : _lnResto).PadLeft(2, '0');
                }
                else
                {
                    lcPeriodoCorteMes = Convert.ToString(DateTime.Today.Month).PadLeft(2, '0');
                }
            }

            for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
            {
                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    for (int j = 1; j <= 12; j++)
                    {
                        if (GetPropertiesDecimal(i, j) != 0)
                        {
                            _lnNumeroCuotas++;
                        }

                        // Counting stops after the cut month of the cut year, so later months stay
                        // outside the spread.
                        if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) == Convert.ToInt32(lcPeriodoCorte) && j == Convert.ToInt32(lcPeriodoCorteMes))
                            break;
                    }
                }
            }

            CuotasReconstruirHistoricoAjustarReverse(lcPeriodoCorte, _lnTotalAmortiDesc, _lnNumeroCuotas);
        }

        /// <summary>
        /// Marks months posted from the first row onward until their running sum reaches
        /// _nImporteHistorico, splitting the month that crosses it so the excess moves to the
        /// following month; if the cut month comes first, the shortfall goes to
        /// CuotasReconstruirHistoricoAjustarNormal.
        /// </summary>
        private void CuotasReconstruirHistoricoMensualNormal(string lcPeriodoCorte)
        {
            decimal _lnTotalAmorti = 0;
            decimal _lnAmortiAux;
            bool _lbExit = false;

            string lcPeriodoCorteMes = "12";

            if (PartidaInventario._Concepto2.Trim().Length > 5)
            {
                lcPeriodoCorte = PartidaInventario._Concepto2.Trim().Substring(0, 4);
                lcPeriodoCorteMes = PartidaInventario._Concepto2.Trim().Substring(4);
            }
            else if (lcPeriodoCorte == _lcEjercicioActual)
            {
                if (_nDesplazamientoInicial > 0)
                {
                    Math.DivRem(DateTime.Today.Month + _nDesplazamientoInicial, 12, out var _lnResto);
                    lcPeriodoCorteMes = Convert.ToString(_lnResto == 0 ? 12 : _lnResto).PadLeft(2, '0');
                }
                else
                {
                    lcPeriodoCorteMes = Convert.ToString(DateTime.Today.Month).PadLeft(2, '0');
                }
            }

            for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
            {
                if (_lbExit)
                    break;

                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    for (int j = 1; j <= 12; j++)
                    {
                        // Empty months are neither counted nor marked posted.
                        _lnAmortiAux = GetPropertiesDecimal(i, j);

                        if (_lnAmortiAux != 0)
                        {
                            _lnTotalAmorti += _lnAmortiAux;
                            SetPropertiesBool(i, j, true);

                            // The historical amount is reached, provided it is below the item
                            // amount in magnitude.
                            if (Math.Abs(_lnTotalAmorti) >= Math.Abs(_nImporteHistorico) && Math.Abs(_nImporteHistorico) < Math.Abs(PartidaInventario._Importe))
                            {
                                // Example: three months of 100 and a historical amount of 250; at
                                // month 3 the sum is 300, so month 3 becomes 250-300+100 = 50 and
                                // month 4 grows by 50 to 150.
                                SetPropertiesDecimal(i, j, _nImporteHistorico - _lnTotalAmorti + _lnAmortiAux);
                                // Within a year the move keeps the row's annual total unchanged,
                                // so only the two months are written.
                                if (j < 12)
                                {
                                    _lnAmortiAux = GetPropertiesDecimal(i, j + 1);
                                    SetPropertiesDecimal(i, j + 1, _lnTotalAmorti - _nImporteHistorico + _lnAmortiAux);
                                }
                                else
                                {
                                    // At month 12 the excess leaves the year: this row's annual
                                    // total drops by it and month 1 of the next row, created with
                                    // the following year if missing, gains it.
                                    _lisDetalleAmortiza[i]._ImporteAnual += (_nImporteHistorico - _lnTotalAmorti);

                                    if (_nImporteHistorico - _lnTotalAmorti != 0)
                                    {
                                        if (i + 1 >= _lisDetalleAmortiza.Count)
                                        {
                                            AmortizacionDetalle _dtrAmortiza = new AmortizacionDetalle(this, Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) + 1);
                                            _lisDetalleAmortiza.Add(_dtrAmortiza);

                                        }
                                        _lisDetalleAmortiza[i + 1]._ImporteAnual += _lnTotalAmorti - _nImporteHistorico;
                                        _lnAmortiAux = GetPropertiesDecimal(i + 1, 1);
                                        SetPropertiesDecimal(i + 1, 1, _lnTotalAmorti - _nImporteHistorico + _lnAmortiAux);
                                    }
                                }

                                // The split ends the rebuild; later months keep their amounts and
                                // flags.
                                _lbExit = true;
                                break;
                            }
                        }


                        // Cut month reached before the historical amount: the shortfall goes to
                        // CuotasReconstruirHistoricoAjustarNormal, whose result decides whether
                        // the row loop stops.
                        if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) == Convert.ToInt32(lcPeriodoCorte) && j == Convert.ToInt32(lcPeriodoCorteMes))
                        {
                            _lbExit = CuotasReconstruirHistoricoAjustarNormal(_lnTotalAmorti, i, j);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yearly variant of the normal rebuild: marks whole rows up to the cut posted until their
        /// annual totals reach _nImporteHistorico, then reshapes the row that crosses it, or hands
        /// the shortfall to CuotasReconstruirHistoricoAjustarNormal when a row past the cut comes
        /// first.
        /// </summary>
        private void CuotasReconstruirHistoricoAnualNormal(string lcPeriodoCorte)
        {
            decimal _lnTotalAmorti = 0;
            decimal _lnAmortiAux, _lnAmortiAux2;
            // Only the year of a stored period matters for yearly items.
            if (PartidaInventario._Concepto2.Trim().Length > 3)
            {
                lcPeriodoCorte = PartidaInventario._Concepto2.Trim().Substring(0, 4);
            }
            int i = 0;

            for (; i < _lisDetalleAmortiza.Count; i++)
            {
                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    _lnAmortiAux = _lisDetalleAmortiza[i]._ImporteAnual;
                    _lnTotalAmorti += _lnAmortiAux;
                    // The whole year, annual flag and all twelve months, is marked posted before
                    // the crossing test.
                    _lisDetalleAmortiza[i]._AsentadoAnual = true;

                    for (int j = 1; j <= 12; j++)
                    {
                        SetPropertiesBool(i, j, true);
                    }

                    if (Math.Abs(_lnTotalAmorti) >= Math.Abs(_nImporteHistorico) && Math.Abs(_nImporteHistorico) < Math.Abs(PartidaInventario._Importe))
                    {
                        // Part of this row's annual total that the historical amount still needs.
                        _lnAmortiAux = _lisDetalleAmortiza[i]._ImporteAnual + (_nImporteHistorico - _lnTotalAmorti);
                        
                        // A needed part of at most 0.12 in magnitude stays in this row, and the
                        // difference is shifted through month 1 of this row.
                        if (Math.Abs(_lnAmortiAux) <= 0.12M)
                        {
                            _lisDetalleAmortiza[i]._ImporteAnual = _lnAmortiAux;
                            _lnAmortiAux = GetPropertiesDecimal(i, 1);
                            SetPropertiesDecimal(i, 1, _nImporteHistorico - _lnTotalAmorti + _lnAmortiAux);

                            // A nonzero excess also goes to month 1 of the next row, created with
                            // the following year when missing.
                            if (_lnTotalAmorti - _nImporteHistorico != 0)
                            {
                                if (i + 1 >= _lisDetalleAmortiza.Count)
                                {
                                    AmortizacionDetalle _dtrAmortiza = new AmortizacionDetalle(this, Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) + 1);

                                    _lisDetalleAmortiza.Add(_dtrAmortiza);
                                }
                                _lisDetalleAmortiza[i + 1]._ImporteAnual += _lnTotalAmorti - _nImporteHistorico;
                                _lnAmortiAux = GetPropertiesDecimal(i + 1, 1);
                                SetPropertiesDecimal(i + 1, 1, _lnTotalAmorti - _nImporteHistorico + _lnAmortiAux);
                            }

                            return;
                        }
                        else
                        {
                            // Crossing in the last row: its flags are cleared again, the needed
                            // part moves to the first row and only the excess stays in this year.
                            if (i == _lisDetalleAmortiza.Count - 1)
                            {
                                _lisDetalleAmortiza[i]._AsentadoAnual = false;
                                for (int j = 1; j <= 12; j++)
                                {
                                    SetPropertiesBool(i, j, false);
                                }

                                _lnAmortiAux2 = _lnAmortiAux;
                                // In the first row the needed part joins its first nonzero month;
                                // from a later row it joins month 12 of the first row.
                                if (i == 0)
                                {
                                    for (int k = 1; k <= 12; k++)
                                    {
                                        _lnAmortiAux = GetPropertiesDecimal(0, k);

                                        if (_lnAmortiAux != 0)
                                        {
                                            SetPropertiesDecimal(0, k, _lnAmortiAux + _lnAmortiAux2);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    _lnAmortiAux = GetPropertiesDecimal(0, 12);
                                    SetPropertiesDecimal(0, 12, _lnAmortiAux + _lnAmortiAux2);
                                }
                                _lisDetalleAmortiza[0]._ImporteAnual += _lnAmortiAux2;

                                // Counts the months of this row holding an amount; the excess is
                                // then spread over months 1 to that count, the last absorbing
                                // rounding.
                                decimal _lnNumCuotas = 12;
                                for (int j = 12; j > 0; j--)
                                {
                                    if (GetPropertiesDecimal(i, j) == 0)
                                        _lnNumCuotas -= 1;
                                }

                                // Example with a cent mask: an excess of 100 over 12 months gives
                                // 8.33 eleven times and 100 - 91.63 = 8.37 in the last.
                                _lisDetalleAmortiza[i]._ImporteAnual = _lnTotalAmorti - _nImporteHistorico;
                                _lnAmortiAux2 = _oMascaraImporte.Redondeo(_lisDetalleAmortiza[i]._ImporteAnual / _lnNumCuotas);

                                for (int j = 1; j <= _lnNumCuotas; j++)
                                {

                                    if (j == _lnNumCuotas)
                                    {
                                        SetPropertiesDecimal(i, j, _lisDetalleAmortiza[i]._ImporteAnual - (_lnAmortiAux2 * (_lnNumCuotas - 1)));
                                    } else
                                    {
                                        SetPropertiesDecimal(i, j, _lnAmortiAux2);
                                    }
                                }

                                return;
                            }
                            else
                            {
                                // Crossing in an earlier row: this row keeps only the needed part,
                                // spread over twelve months with month 12 absorbing rounding.
                                _lisDetalleAmortiza[i]._ImporteAnual = _lnAmortiAux;
                                _lnAmortiAux2 = _oMascaraImporte.Redondeo(_lisDetalleAmortiza[i]._ImporteAnual / 12);


                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j == 12)
                                    {
                                        SetPropertiesDecimal(i, j, _lnAmortiAux - (_lnAmortiAux2 * (12 - 1)));
                                    } else
                                    {
                                        SetPropertiesDecimal(i, j, _lnAmortiAux2);
                                    }
                                }

                                // The excess joins the next row's annual total.
                                if (i + 1 < _lisDetalleAmortiza.Count)
                                {
                                    _lisDetalleAmortiza[i + 1]._ImporteAnual += _lnTotalAmorti - _nImporteHistorico;
                                    _lnAmortiAux = _lisDetalleAmortiza[i + 1]._ImporteAnual;
                                }

                                // The next row's total is respread over as many leading months as
                                // it had nonzero months; with none the division uses 1 instead of
                                // 0 and no month is written.
                                decimal _lnNumCuotas = 12;
                                for (int j = 12; j > 0; j--)
                                {
                                    if (GetPropertiesDecimal(i + 1, j) == 0)
                                        _lnNumCuotas -= 1;
                                }


                                _lnAmortiAux2 = _oMascaraImporte.Redondeo(_lnAmortiAux / (_lnNumCuotas == 0 ? 1 : _lnNumCuotas));

                                for (int j = 1; j <= _lnNumCuotas; j++)
                                {
                                    if ((j) == _lnNumCuotas)
                                    {
                                        SetPropertiesDecimal(i + 1, j, _lnAmortiAux - (_lnAmortiAux2 * (_lnNumCuotas - 1)));
                                    } else
                                    {
                                        SetPropertiesDecimal(i + 1, j, _lnAmortiAux2);
                                    }
                                }
                            }

                            return;
                        }
                    }
                }
                else
                {
                    // A row past the cut came before the historical amount was reached: the
                    // shortfall is passed on with no month given.
                    CuotasReconstruirHistoricoAjustarNormal(_lnTotalAmorti, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the annual totals of rows up to the cut; returns false as soon as the sum reaches a
        /// historical amount below the item amount, and true when a later row comes first or the
        /// rows run out.
        /// </summary>
        private bool CuotasReconstruirHistoricoTipoRepartoAcumulado(string lcPeriodoCorte)
        {
            decimal _lnTotalAmortiDescontar = 0;
            decimal _lnAmortiAux;
            bool _lbExit = true;

            for (int i = 0; i < _lisDetalleAmortiza.Count; i++)
            {
                if (Convert.ToInt32(_lisDetalleAmortiza[i]._Periodo) <= Convert.ToInt32(lcPeriodoCorte))
                {
                    _lnAmortiAux = _lisDetalleAmortiza[i]._ImporteAnual;
                    _lnTotalAmortiDescontar += _lnAmortiAux;

                    // Comparing magnitudes lets negative amounts reach a negative historical
                    // amount too.
                    if (Math.Abs(_lnTotalAmortiDescontar) >= Math.Abs(_nImporteHistorico) && Math.Abs(_nImporteHistorico) < Math.Abs(PartidaInventario._Importe))
                    {
                        _lbExit = false;
                        break;
                    }
                }
                else
                {
                    _lbExit = true;
                    break;
                }
            }

            return _lbExit;
        }

        /// <summary>
        /// Moves the part of the historical amount not covered up to the cut into the first row and
        /// removes the same amount from the end of the schedule, so the total is unchanged whenever
        /// the rows down to tnPeriodo hold enough to remove. Returns true when the removal ends
        /// inside a month.
        /// </summary>
        private bool CuotasReconstruirHistoricoAjustarNormal(decimal tnTotalAmorti, int tnPeriodo, int tnMes = 0)
        {
            bool _lbExit = false;
            decimal _lnAmortiAux;
            // Positive when the historical amount exceeds what the rows up to the cut held.
            decimal _lnTotalAjuste = _nImporteHistorico - tnTotalAmorti;
            _lisDetalleAmortiza[0]._ImporteAnual += _lnTotalAjuste;

            // From the first row the adjustment joins the given month; from a later row it joins
            // month 12 of the first row.
            if (tnPeriodo == 0)
            {
                _lnAmortiAux = GetPropertiesDecimal(tnPeriodo, tnMes);
                SetPropertiesDecimal(tnPeriodo, tnMes, _lnTotalAjuste + _lnAmortiAux);
            }
            else
            {
                _lisDetalleAmortiza[0]._ImporteMes12 += _lnTotalAjuste;
            }

            // Removal from the end, empty months passing unchanged: with months of 100 and an
            // adjustment of 200, months 12 and 11 of the last row are emptied and month 10 is
            // reduced by the remaining 0, which ends the loop.
            for (int i = _lisDetalleAmortiza.Count - 1; i >= tnPeriodo; i--)
            {
                for (int j = 12; j > 0; j--)
                {
                    _lnAmortiAux = GetPropertiesDecimal(i, j);
                    if (Math.Abs(_lnTotalAjuste) - Math.Abs(_lnAmortiAux) >= 0)
                    {
                        SetPropertiesDecimal(i, j, 0);
                        _lisDetalleAmortiza[i]._ImporteAnual -= _lnAmortiAux;
                        _lnTotalAjuste -= _lnAmortiAux;
                    }
                    else
                    {
                        // A month larger than what is left absorbs the rest and ends the removal.
                        SetPropertiesDecimal(i, j, _lnAmortiAux - _lnTotalAjuste);
                        _lisDetalleAmortiza[i]._ImporteAnual -= _lnTotalAjuste;

                        _lbExit = true;
                        break;
                    }
                }

                if (_lbExit)
                    break;
            }

            // Trailing rows left with a zero annual total are dropped; the first nonzero row from
            // the end stops it.
            for (int i = _lisDetalleAmortiza.Count - 1; i >= 0; i--)
            {
                if (_lisDetalleAmortiza[i]._ImporteAnual == 0)
                {
                    _lisDetalleAmortiza.RemoveAt(i);
                }
                else
                {
                    break;
                }
            }

            return _lbExit;
        }

        /// <summary>
        /// Percentage of the selected table; the fiscal one applies to any value other than
        /// Contable.
        /// </summary>
        protected internal decimal ObtenerPorcentaje()
        {
            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                return PartidaInventario._Porcentaje_Contable;
            }
            return PartidaInventario._Porcentaje_Fiscal;
        }

        /// <summary>
        /// Loads the stored rows of the selected table into a fresh list. With tlAnadir true and no
        /// stored rows, one row for the start year is created and _nImporteHistorico takes the
        /// item's amortized total for that table; with stored rows _nImporteHistorico keeps its
        /// value.
        /// </summary>
        private void CuotasObtenerDatos(bool tlAnadir = true)
        {
            DataTable _dtbTabla = _metodoAmortizaDA._ObtenerDatosTablaAmortizacion(PartidaInventario._Cuenta, PartidaInventario._Referencia,
                                                                          GetNombreTablaAmortizacion());
            var _lisAux = new System.Collections.Generic.List<AmortizacionDetalle>();

            // --- Existen cuotas de amortización ---
            if (_dtbTabla.Rows.Count > 0)
            {
                // Each stored row becomes a detail built with a reference to this instance.
                foreach (DataRow _dtrTabla in _dtbTabla.Rows)
                {
                    AmortizacionDetalle _dtrAmortiza = new AmortizacionDetalle(this, _dtrTabla);
                    _lisAux.Add(_dtrAmortiza);
                }
            }
            // --- No existen cuotas. Inicializar ---
            else if (tlAnadir)
            {
                // Only reached when seeding; the Get methods pass false and receive an empty list
                // instead.
                AmortizacionDetalle _dtrAmortiza = new AmortizacionDetalle(this, PartidaInventario._Fecha_Inicio_Amortizacion.Year);
                _lisAux.Add(_dtrAmortiza);

                // Amount the item records as amortized for the selected table, to be spread by
                // CuotasReconstruirHistorico.
                if (TablaAmortizacion == TablaAmortizacion.Contable) { _nImporteHistorico = PartidaInventario._Total_Contable; }
                if (TablaAmortizacion == TablaAmortizacion.Fiscal) { _nImporteHistorico = PartidaInventario._Total_Fiscal; }

            }
            // A new BindingList each time, so bindings to the previous list don't see later
            // changes.
            _lisDetalleAmortiza = new BindingList<AmortizacionDetalle>(_lisAux.ToList());
        }

        /// <summary>
        /// Writes the amount of month tnMes, 1 to 12, in row tnPeriodo through the property named
        /// _ImporteMes plus the two-digit month, such as _ImporteMes03 for 3. Out-of-range rows and
        /// months without such a property are ignored.
        /// </summary>
        protected internal void SetPropertiesDecimal(int tnPeriodo, int tnMes, decimal tnValue)
        {
            if (tnPeriodo < _lisDetalleAmortiza.Count && tnPeriodo >= 0)
            {
                var info = _lisDetalleAmortiza[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0'));

                info?.SetValue(_lisDetalleAmortiza[tnPeriodo], tnValue, null);
            }
        }

        /// <summary>
        /// Reads the amount the same way; out-of-range rows and unknown months read as 0, which
        /// callers treat as an empty month.
        /// </summary>
        protected internal decimal GetPropertiesDecimal(int tnPeriodo, int tnMes)
        {
            decimal lcObject = 0;

            if (tnPeriodo < _lisDetalleAmortiza.Count && tnPeriodo >= 0)
            {
                var info = _lisDetalleAmortiza[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0'));

                if (info != null)
                    lcObject = Convert.ToDecimal(info.GetValue(_lisDetalleAmortiza[tnPeriodo], null));
            }
            return lcObject;
        }

        /// <summary>
        /// Writes the posted flag through the property _AsentadoMes plus the two-digit month;
        /// invalid positions are ignored.
        /// </summary>
        protected internal void SetPropertiesBool(int tnPeriodo, int tnMes, bool tlValue)
        {
            if (tnPeriodo < _lisDetalleAmortiza.Count && tnPeriodo >= 0)
            {
                var info = _lisDetalleAmortiza[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0'));

                info?.SetValue(_lisDetalleAmortiza[tnPeriodo], tlValue, null);
            }
        }

        /// <summary>
        /// Reads the posted flag the same way, giving false for invalid positions.
        /// </summary>
        protected internal bool GetPropertiesBool(int tnPeriodo, int tnMes)
        {
            bool _lbObject = false;

            if (tnPeriodo < _lisDetalleAmortiza.Count && tnPeriodo >= 0)
            {
                var info = _lisDetalleAmortiza[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0'));

                if (info != null)
                    _lbObject = Convert.ToBoolean(info.GetValue(_lisDetalleAmortiza[tnPeriodo], null));
            }
            return _lbObject;
        }

    }
}
