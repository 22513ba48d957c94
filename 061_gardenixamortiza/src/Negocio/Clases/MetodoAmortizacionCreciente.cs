/*
 * Builds an increasing depreciation schedule: with N years, year k gets k shares, and one share is
 * the asset amount divided by 1+2+…+N, so 15000 over 5 years gives 1000, 2000, …, 5000. Years
 * follow a fiscal year shifted from the calendar by _nDesplazamientoInicial. A start date inside a
 * year splits each year's shares across two fiscal years, by months or by days.
 * CuotasCalcularPrimerMes sets _nFijo, _nDiaIni, _nDiaFin, the monthly quota and the pending count
 * that the other two calculation methods read, so it must run before them. Monthly amounts go
 * through SetPropertiesDecimal into per-period rows of _lisDetalleAmortiza, and the end-date
 * override reads the last row.
 */
using System;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Interficies;
using gardenix.amortiza.Negocio.Mantes;

namespace gardenix.amortiza.Negocio.Clases
{
    public class MetodoAmortizacionCreciente : AmortizacionCabecera
    {
        /// <summary>
        /// Creates an empty Partidas so PartidaInventario starts non-null.
        /// </summary>
        public MetodoAmortizacionCreciente()
        {
            PartidaInventario = new Partidas();
        }
        public MetodoAmortizacionCreciente(Partidas partidas) : base(partidas)
        {
        }
        public MetodoAmortizacionCreciente(IMetodoAmortizaDA metodoAmortizaDA) : this(null, metodoAmortizaDA)
        {
        }

        /// <summary>
        /// A null partidas is replaced by a new Partidas, and the data-access object is stored
        /// through the explicit IMetodoAmortizacion property.
        /// </summary>
        public MetodoAmortizacionCreciente(Partidas partidas, IMetodoAmortizaDA metodoAmortizaDA) : base(partidas ?? new Partidas())
        {
            ((IMetodoAmortizacion)this).MetodoAmortizaDA = metodoAmortizaDA;
        }

        protected internal override void CuotasCalcularPrimerMes()
        {
            int lcAjusteAnualCalcOneMonth = 0;
            int lcAcumuladoTabla = 0;
            // The value from ObtenerPorcentaje bounds the loop below, which sums 1..N in whole
            // numbers: 5 gives 15, and 5.5 also gives 15.
            decimal mNumeroProporcional = ObtenerPorcentaje();

            // Día de inicio de la amortización
            int ldDiaIncioAmortiza = PartidaInventario._Fecha_Inicio_Amortizacion.Day;

            // Calculo de los meses sumados
            for (int i = 1; i <= mNumeroProporcional; i++)
            {
                lcAcumuladoTabla = lcAcumuladoTabla + i;
            }

            // Cálculo de los días entre inicio y fin
            for (int i = 1; i <= 12; i++)
            {
                // Position i of the fiscal year maps to calendar month (i +
                // _nDesplazamientoInicial) mod 12, with 0 read as 12. Days in positions before the
                // start go into _nDiaIni and days after it into _nDiaFin, using month lengths of
                // the start date's year. Both fields are only added to, so they must be zero on
                // entry.
                System.Math.DivRem((i + _nDesplazamientoInicial), 12, out int lcResto);
                 lcResto = lcResto == 0 ? 12 : lcResto;
               
                if (_nPosicionMesInicial > i)
                {
                    _nDiaIni = _nDiaIni + DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, lcResto);
                }

                if (_nPosicionMesInicial < i)
                {
                    _nDiaFin = _nDiaFin + DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, lcResto);
                }

                if (_nPosicionMesInicial == i)
                {
                    // Caso primer día del mes
                    _nDiaIni = _nDiaIni + (PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1);
                    // The start month is split: days before the start day count toward _nDiaIni,
                    // and the rest, including the start day, toward _nDiaFin. A start on 15 April
                    // adds 14 and 16.
                    _nDiaFin = _nDiaFin + DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, lcResto) - PartidaInventario._Fecha_Inicio_Amortizacion.Day + 1;
                }
            }
            // _nFijo is one share. The first annual quota is one share scaled by _nDiaFin over the
            // whole year's days; a 1 April start with a January fiscal year gives _nDiaIni 90 and
            // _nDiaFin 275.
            _nFijo = PartidaInventario._Importe / lcAcumuladoTabla;
            _nCuotaAnual = _oMascaraImporte.Redondeo((1 * _nFijo) * (_nDiaFin / (_nDiaIni + _nDiaFin)));

            decimal mCuotaMensualPrimerAno;
            // A day-1 start spreads the annual quota evenly over the months left from the start
            // position; position 4 leaves 9. Otherwise the start month takes a part in proportion
            // to its remaining days, and the rest is shared by lcAux months: those after the
            // start, or 12 when the start is at position 12.
            if (ldDiaIncioAmortiza == 1)
            {
                mCuotaMensualPrimerAno = _oMascaraImporte.Redondeo(_nCuotaAnual / (12 - (_nPosicionMesInicial - 1)));
                _nCuotaMensual = mCuotaMensualPrimerAno;
            }
            else
            {
                mCuotaMensualPrimerAno = _oMascaraImporte.Redondeo(_nCuotaAnual * ((DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, PartidaInventario._Fecha_Inicio_Amortizacion.Month) - ldDiaIncioAmortiza + 1) / _nDiaFin));
                System.Math.DivRem((12 - _nPosicionMesInicial), 12, out int lcAux);
                 lcAux = lcAux == 0 ? 12 : lcAux < 0 ? lcAux + 12 : lcAux;
                _nCuotaMensual = _oMascaraImporte.Redondeo((_nCuotaAnual - mCuotaMensualPrimerAno) / lcAux);
            }

            // The outstanding amount is the asset amount less everything amortized, with the
            // amount already posted in the current period added back.
            decimal mlTotalPendiente = _oMascaraImporte.Redondeo(PartidaInventario._Importe - _nAmortizadoTotal + _nPeriodoActualImporteAsentado);

            // With nothing amortized yet, the start position is recomputed as (start month −
            // _nDesplazamientoInicial) mod 12, mapped to 1..12, and every earlier month of the
            // first period is zeroed. For example, start month 4 and shift 0 give position 4 and
            // zero months 1 to 3.
            if (_nAmortizadoTotal == 0)
            {
                System.Math.DivRem((PartidaInventario._Fecha_Inicio_Amortizacion.Month - _nDesplazamientoInicial), 12, out int lcResto);
                lcResto = lcResto == 0 ? 12 : lcResto < 0 ? lcResto + 12 : lcResto;
                _nPosicionMesInicial = lcResto;
                // Partimos de un immueble recién dado de alta
                for (int i = 1; i < lcResto; i++)
                {
                    SetPropertiesDecimal(_nPeriodoIndice, i, 0);
                }

                // A start after day 1 posts the partial first-month quota at once, takes it off
                // the outstanding amount, moves the start position one month on and counts it as
                // an extra installment through lcAjusteAnualCalcOneMonth.
                if (ldDiaIncioAmortiza > 1)
                {
                    SetPropertiesDecimal(_nPeriodoIndice, _nPosicionMesInicial, mCuotaMensualPrimerAno);
                    mlTotalPendiente = _oMascaraImporte.Redondeo(PartidaInventario._Importe - mCuotaMensualPrimerAno);
                    _nAcumuladoMeses = _nAcumuladoMeses + mCuotaMensualPrimerAno;
                    _nPosicionMesInicial += 1;
                    lcAjusteAnualCalcOneMonth = 1;
                }
            }
            // Pending installments are whole months at one twelfth of the annual quota: 9050
            // outstanding at 1200 a year gives floor(90.5) = 90.
            _nCuotasPendientes = Convert.ToInt32(System.Math.Floor(mlTotalPendiente / _nCuotaAnual * 12)) + lcAjusteAnualCalcOneMonth;

            // Caso que dé un número de cuotas impar
            if (mlTotalPendiente != (_nCuotasPendientes * (_nCuotaAnual / 12)))
            {
                // The remainder left after the whole months is computed in hundredths. For 9050 at
                // 1200 a year it is 50, and mlAux2 is 0, so 50 − (0 × 7 + 1) > 0 adds a 91st
                // installment; 90 / 12 is integer division, giving 7.
                decimal mlAux1 = _oMascaraImporte.Redondeo(mlTotalPendiente * 100 % (_nCuotaAnual / 12 * 100) / 100);
                decimal mlAux2 = _oMascaraImporte.Redondeo(_nCuotaAnual * 100 % 1200 / 100);
                if ((mlAux1 - (mlAux2 * (_nCuotasPendientes / 12) + 1)) > 0)
                {
                    _nCuotasPendientes++;
                }
            }
            // Caso que quede a 0 el número de cuotas pendientes
            if (_nCuotasPendientes == 0)
            {
                _nCuotasPendientes = _nCuotasPendientes + 1;
            }
        }

        protected internal override void CuotasCalcularPrimerEjercicio()
        {
            // When nothing is pending and the monthly quota equals the whole amount, that amount
            // goes entirely into the start month and the other months are zeroed.
            if (_nCuotasPendientes == 0 & _nCuotaMensual == PartidaInventario._Importe)
            {
                _nAcumuladoMeses = _nCuotaMensual;
                for (int i = 1; i <= 12; i++)
                {
                    if (i == _nPosicionMesInicial)
                    {
                        SetPropertiesDecimal(_nPeriodoIndice, i, _nCuotaMensual);
                    }
                    else
                    {
                        SetPropertiesDecimal(_nPeriodoIndice, i, 0);
                    }
                }
            }
            else
            {
                // Installments already posted in this period are taken off the count before the
                // months from the start position to 12 are filled.
                _nCuotasPendientes = _nCuotasPendientes - _nPeriodoActualCuotasAsentadas;
                decimal mlCuotaMensual = _nCuotaMensual;
                mlCuotaMensual = _oMascaraImporte.Redondeo(mlCuotaMensual);
                for (int i = _nPosicionMesInicial; i <= 12; i++)
                {
                    // With one installment left, the count is raised while the unposted balance
                    // still exceeds a monthly quota, or falls below it for a negative amount. That
                    // month is then filled as a regular one instead of taking the whole balance.
                    if (_nCuotasPendientes == 1)
                    {
                        if (PartidaInventario._Importe >= 0)
                        {
                            if ((PartidaInventario._Importe - _nAcumuladoTotal - _nAcumuladoMeses) > mlCuotaMensual)
                            {
                                _nCuotasPendientes++;
                            }
                        }
                        else
                        {
                            if ((PartidaInventario._Importe - _nAcumuladoTotal - _nAcumuladoMeses) < mlCuotaMensual)
                            {
                                _nCuotasPendientes++;
                            }
                        }
                    }
                    switch (_nCuotasPendientes)
                    {
                        case 0:
                            SetPropertiesDecimal(_nPeriodoIndice, i, 0);
                            break;
                        // The last installment posts exactly the unposted balance, so the running
                        // totals reach the asset amount.
                        case 1:
                            SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - _nAcumuladoTotal - _nAcumuladoMeses);
                            _nCuotasPendientes = _nCuotasPendientes - 1;
                            _nAcumuladoMeses = PartidaInventario._Importe - _nAcumuladoTotal;
                            break;
                        default:
                            // Month 12 takes the annual quota less what this year already holds,
                            // absorbing rounding. If the start was on day 1 of the period's first
                            // month, or this is a later period, the amount is capped so the grand
                            // total stays within the asset amount in absolute value, and the cap
                            // ends the schedule.
                            if (i == 12)
                            {
                                if ((PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && PartidaInventario._Fecha_Inicio_Amortizacion.Month == _ld_periodoini.Month) || _nPeriodoIndice > 0)
                                {
                                    if (System.Math.Abs(_nAcumuladoTotal + _nAcumuladoMeses + (_nCuotaAnual - _nAcumuladoMeses)) > System.Math.Abs(PartidaInventario._Importe))
                                    {
                                        SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                                        _nCuotasPendientes = 0;
                                        _nAcumuladoMeses = _nAcumuladoMeses + (PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                                    }
                                    else
                                    {
                                        SetPropertiesDecimal(_nPeriodoIndice, i, _nCuotaAnual - _nAcumuladoMeses);
                                        _nCuotasPendientes = _nCuotasPendientes - 1;
                                        _nAcumuladoMeses = _nAcumuladoMeses + (_nCuotaAnual - _nAcumuladoMeses);
                                    }
                                }
                                else
                                {
                                    SetPropertiesDecimal(_nPeriodoIndice, i, _nCuotaAnual - _nAcumuladoMeses);
                                    _nCuotasPendientes = _nCuotasPendientes - 1;
                                    _nAcumuladoMeses = _nAcumuladoMeses + (_nCuotaAnual - _nAcumuladoMeses);
                                }
                            }
                            else
                            {
                                // Every other month takes the rounded monthly quota and uses up
                                // one installment.
                                SetPropertiesDecimal(_nPeriodoIndice, i, mlCuotaMensual);
                                _nCuotasPendientes = _nCuotasPendientes - 1;
                                _nAcumuladoMeses = _nAcumuladoMeses + mlCuotaMensual;
                            }
                            break;
                    }
                }
            }
            // This period's months are added to the running total carried from earlier periods.
            _nAcumuladoTotal = _nAcumuladoTotal + _nAcumuladoMeses;
            _lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
        }

        protected internal override void CuotasCalcularRestoEjercicios()
        {
            // Each later period starts with an empty month accumulator. The start position is
            // recomputed because CuotasCalcularPrimerMes may have moved it one month on.
            _nAcumuladoMeses = new decimal();

            decimal mNumeroProporcional = ObtenerPorcentaje();

            decimal lcAmortPrimerAno = new decimal();
            decimal mlCuotaMensual;

            System.Math.DivRem((PartidaInventario._Fecha_Inicio_Amortizacion.Month - _nDesplazamientoInicial), 12, out int lcResto);
            lcResto = lcResto == 0 ? 12 : lcResto < 0 ? lcResto + 12 : lcResto;
            _nPosicionMesInicial = lcResto;
            int i = 1;
            // lcMesesPrevios counts the months before the start position; it is 12 when the start
            // is at position 1.
            System.Math.DivRem((_nPosicionMesInicial - 1), 12, out int lcMesesPrevios);
            lcMesesPrevios = lcMesesPrevios == 0 ? 12 : lcMesesPrevios;
            // Each later fiscal year i straddles two depreciation years: the part before the start
            // position belongs to year i and the rest to year i + 1. With a day-1 start the split
            // is by months: share 1000 at position 4 gives 1000 × 3/12 + 2000 × 9/12 = 250 + 1500
            // = 1750. Otherwise the split uses _nDiaIni and _nDiaFin. The loop stops at i = N,
            // leaving the final part for after it.
            for (; i < mNumeroProporcional; i++)
            {
                // Importe anual de cada ejercicio
                if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1)
                {
                    _nCuotaAnual = _oMascaraImporte.Redondeo((i * _nFijo) * ((_nPosicionMesInicial - 1) / 12m)) + _oMascaraImporte.Redondeo(((i + 1) * _nFijo) * ((12 - (_nPosicionMesInicial - 1)) / 12m));
                }
                else
                {
                    _nCuotaAnual = _oMascaraImporte.Redondeo((i * _nFijo) * (_nDiaIni / (_nDiaIni + _nDiaFin))) + _oMascaraImporte.Redondeo(((i + 1) * _nFijo) * (_nDiaFin / (_nDiaIni + _nDiaFin)));
                }
                lcAmortPrimerAno = lcAmortPrimerAno + _nCuotaAnual;

                _nPeriodoActual++;
                _nPeriodoIndice++;

                // A detail row is added only when the list is too short; existing rows are reused
                // and overwritten.
                if (_lisDetalleAmortiza.Count - 1 < _nPeriodoIndice)
                {
                    var mcDetalleAmortiza = new AmortizacionDetalle(this, _nPeriodoActual);
                    _lisDetalleAmortiza.Add(mcDetalleAmortiza);
                }

                // Importes cuotas mensuales en cada ejercicio
                for (int l = 1; l <= 12; l++)
                {
                    decimal mlCuotaMensualParcial;
                    // For a day-1 start, earlier months share year i's part over lcMesesPrevios
                    // and later months share year i + 1's part. If Redondeo rounds to cents, this
                    // gives 250 / 3 = 83.33 and 1500 / 9 = 166.67.
                    if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1)
                    {
                        if (l < _nPosicionMesInicial)
                        {
                            mlCuotaMensualParcial = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo((i * _nFijo) * ((_nPosicionMesInicial - 1) / 12m)) / lcMesesPrevios);
                        }
                        else
                        {
                            mlCuotaMensualParcial = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(((i + 1) * _nFijo) * ((12 - (_nPosicionMesInicial - 1)) / 12m)) / (12 - (_nPosicionMesInicial - 1)));
                        }

                    }
                    else
                    {
                        // Otherwise the start month blends both years by its days: from the start
                        // day on at year i + 1's rate and before it at year i's rate, each over
                        // the whole year's days. Later months take year i + 1's monthly part, and
                        // earlier months year i's part divided by the same count of remaining
                        // months.
                        if (l == _nPosicionMesInicial)
                        {
                            mlCuotaMensualParcial = _oMascaraImporte.Redondeo((i + 1) * _nFijo * ((decimal)(DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, PartidaInventario._Fecha_Inicio_Amortizacion.Month) - PartidaInventario._Fecha_Inicio_Amortizacion.Day + 1) / (_nDiaFin + _nDiaIni)) + i * _nFijo * ((decimal)(PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1) / (_nDiaFin + _nDiaIni)));
                        }
                        else
                        {
                            if (l > _nPosicionMesInicial)
                            {
                                mlCuotaMensualParcial = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(((i + 1) * _nFijo) * ((12 - (_nPosicionMesInicial - 1)) / 12m)) / (12 - (_nPosicionMesInicial - 1)));
                            }
                            else
                            {
                                mlCuotaMensualParcial = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo((i * _nFijo) * ((12 - (_nPosicionMesInicial - 1)) / 12m)) / (12 - (_nPosicionMesInicial - 1)));
                            }
                        }
                    }
                    mlCuotaMensual = mlCuotaMensualParcial;

                    // Month 12 closes the year. If the year would pass the asset amount, or in the
                    // last loop year would come within 0.12 of it, the month posts only the
                    // remaining balance. Otherwise it takes the annual quota less the months
                    // already posted: 1750 − (3 × 83.33 + 8 × 166.67) = 166.65.
                    if (l == 12)
                    {
                        if (System.Math.Abs(_nAcumuladoTotal + _nCuotaAnual) > System.Math.Abs(PartidaInventario._Importe))
                        {
                            SetPropertiesDecimal(_nPeriodoIndice, l, PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                            _nAcumuladoMeses = _nAcumuladoMeses + (PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                        }

                        else if (i == mNumeroProporcional - 1 && System.Math.Abs(_nAcumuladoTotal + _nCuotaAnual) > System.Math.Abs(PartidaInventario._Importe) - 0.12m)
                        {
                            SetPropertiesDecimal(_nPeriodoIndice, l, PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                            _nAcumuladoMeses = _nAcumuladoMeses + (PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
                        }
                        else
                        {
                            SetPropertiesDecimal(_nPeriodoIndice, l, mlCuotaMensual + (_nCuotaAnual - (_nAcumuladoMeses + mlCuotaMensual)));
                            _nAcumuladoMeses = _nCuotaAnual;
                        }
                    }
                    else
                    {
                        SetPropertiesDecimal(_nPeriodoIndice, l, mlCuotaMensual);
                        _nAcumuladoMeses = _nAcumuladoMeses + mlCuotaMensual;
                    }
                }
                _nAcumuladoTotal = _nAcumuladoTotal + _nAcumuladoMeses;
                _lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
                _nAcumuladoMeses = new decimal();

                _nCuotaAnual = _oMascaraImporte.Redondeo((PartidaInventario._Importe - _nAcumuladoTotal) * (mNumeroProporcional / 100));
            }

            // After the loop, whatever is still unposted becomes the final period, which exists
            // only when that balance is not zero.
            _nCuotaAnual = _oMascaraImporte.Redondeo(PartidaInventario._Importe - _nAcumuladoTotal);
            if (_nCuotaAnual != 0)
            {
                _nPeriodoActual++;
                _nPeriodoIndice++;

                if (_lisDetalleAmortiza.Count - 1 < _nPeriodoIndice)
                {
                    var mcDetalleAmortiza = new AmortizacionDetalle(this, _nPeriodoActual);
                    _lisDetalleAmortiza.Add(mcDetalleAmortiza);
                }

                // The final period uses year i's part, with i at the value that ended the loop,
                // spread over the months before the start position. All months are zeroed first,
                // the early months get that quota, and one closing month takes the exact balance.
                // For N 5, position 4 and a day-1 start, months 1–2 get 1250 / 3 = 416.67 and
                // month 3 takes the rest; a later start day closes on the start month itself.
                mlCuotaMensual = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(i * _nFijo * ((_nPosicionMesInicial - 1) / 12m)) / lcMesesPrevios);
                for (int l = 1; l <= 12; l++)
                {
                    SetPropertiesDecimal(_nPeriodoIndice, l, 0);
                }

                for (int l = 1; l <= (_nPosicionMesInicial - ((PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && _nPosicionMesInicial > 1) ? 2 : 1)); l++)
                {
                    SetPropertiesDecimal(_nPeriodoIndice, l, mlCuotaMensual);
                    _nAcumuladoMeses = _nAcumuladoMeses + mlCuotaMensual;
                }

                SetPropertiesDecimal(_nPeriodoIndice, (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && _nPosicionMesInicial > 1) ? _nPosicionMesInicial - 1 : _nPosicionMesInicial, mlCuotaMensual + (_nCuotaAnual - (_nAcumuladoMeses + mlCuotaMensual)));

                _nAcumuladoMeses = _nCuotaAnual;
                _nAcumuladoTotal = _nAcumuladoTotal + _nAcumuladoMeses;
                _lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
                _nAcumuladoMeses = new decimal();
            }

            // Rows past the last period written are dropped, and then so are trailing rows whose
            // annual amount is zero, stopping at the first nonzero one.
            for (int l = _lisDetalleAmortiza.Count - 1; l > _nPeriodoIndice; l--)
            {
                _lisDetalleAmortiza.RemoveAt(l);
            }

            // Si una cuota está a cero se elimina
            for (int l = _lisDetalleAmortiza.Count - 1; l >= 0; l--)
            {
                if (_lisDetalleAmortiza[l]._ImporteAnual == 0)
                {
                    _lisDetalleAmortiza.RemoveAt(l);
                }
                else
                {
                    break;
                }
            }
        }

        protected override void CuotasActualizarFechaFinalAmortizacion()
        {
            // Caso que sea contable cojo la fecha de fin de amortización
            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                int mlcAcumuladoTabla = 0;
                int liIndice = _lisDetalleAmortiza.Count - 1;
                int mlcOrdenFinal = Convert.ToInt32(_lisDetalleAmortiza[liIndice]._Periodo);

                for (int lcPosicionMes = 1; lcPosicionMes <= 12; lcPosicionMes++)
                {
                    decimal mlImporteMes = GetPropertiesDecimal(liIndice, lcPosicionMes);
                    if (mlImporteMes == 0 && mlcAcumuladoTabla == 0)
                    {
                        // The first zero month marks the month before as the end; a later nonzero
                        // month moves the end forward.
                        mlcAcumuladoTabla = lcPosicionMes - 1;
                    }
                    if (mlImporteMes != 0)
                    {
                        mlcAcumuladoTabla = lcPosicionMes;
                    }
                }
                System.Math.DivRem((mlcAcumuladoTabla + _nDesplazamientoInicial), 12, out int lcResto);
                mlcAcumuladoTabla = lcResto == 0 ? 12 : lcResto;

                // Without inverse shift, a calendar month before the fiscal start month falls in
                // the next year: a July start, end month March and _Periodo 2030 give 2031. With
                // inverse shift, a month at or after the start month moves to the previous year.
                if (!_lDesplazamientoInverso)
                {
                    mlcOrdenFinal = mlcAcumuladoTabla < _ld_periodoini.Month ? mlcOrdenFinal + 1 : mlcOrdenFinal;
                }
                else
                {
                    mlcOrdenFinal = mlcAcumuladoTabla < _ld_periodoini.Month ? mlcOrdenFinal : mlcOrdenFinal - 1;
                }
                int mlDia = DateTime.DaysInMonth(mlcOrdenFinal, mlcAcumuladoTabla);
                // A start after day 1 ends on the day before the start day, limited by the month
                // length: a start on the 15th ends on the 14th.
                if (PartidaInventario._Fecha_Inicio_Amortizacion.Day > 1)
                {
                    if (mlDia > PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1)
                    {
                        mlDia = PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1;
                    }
                }
                // If the date cannot be parsed, today's date is used. The base method runs
                // afterwards for every table type.
                try
                {
                    PartidaInventario._Fecha_Final_Amortizacion = DateTime.ParseExact(Convert.ToString(mlDia).PadLeft(2, '0') + @"/" + Convert.ToString(mlcAcumuladoTabla).PadLeft(2, '0') + "/" + Convert.ToString(mlcOrdenFinal),
                        "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    PartidaInventario._Fecha_Final_Amortizacion = DateTime.Today;
                }
            }
            base.CuotasActualizarFechaFinalAmortizacion();
        }
    }
}
