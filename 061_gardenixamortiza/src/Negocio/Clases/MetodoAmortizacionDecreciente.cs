/*
 * Spreads an inventory item's amount over fiscal years and months using weights that fall year by
 * year: for a percentage n, the amount is cut into 1+2+...+n equal parts, and digit-year k
 * receives k of them. CuotasCalcularPrimerMes fixes the first year's annual and monthly
 * instalments and counts pending instalments. CuotasCalcularPrimerEjercicio posts the first year's
 * months from those values. CuotasCalcularRestoEjercicios posts every later year, blending two
 * digit-years per fiscal year. The later methods read values the first one sets, such as _nFijo
 * and the day counts, and all of them update the shared running totals.
 * CuotasActualizarFechaFinalAmortizacion derives the end date from the last detail row.
 */
using System;
using System.Data.Common;

using gardenix.amortiza.Negocio.Mantes;
using gardenix.amortiza.DataAccess;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Interficies;
using System.Windows.Forms;
using gardenix.amortiza.Negocio.Clases;
using System.Globalization;


namespace gardenix.amortiza.Negocio.Clases
{
    /// <summary>
    /// Overrides the base class's quota steps, leaving the base class to supply the shared totals,
    /// period indexes, rounding mask and month setters.
    /// </summary>
    public class MetodoAmortizacionDecreciente : AmortizacionCabecera
    {
        // Written from its callers below: the monthly instalment of the year being spread.
        private decimal _nImporteTmp = 0;

        public MetodoAmortizacionDecreciente()
        {
            // Gives the parameterless instance an empty Partidas, so PartidaInventario is set even
            // when no item is supplied.
            PartidaInventario = new Partidas();
        }
        public MetodoAmortizacionDecreciente( Partidas partidas ) : base(partidas)
       {

        }
       /// <summary>
       /// Chains with a null Partidas; the next constructor replaces that null with an empty
       /// Partidas.
       /// </summary>
       public MetodoAmortizacionDecreciente( IMetodoAmortizaDA metodoAmortizaDA )
           : this (null,metodoAmortizaDA )
       {
       }
	   public MetodoAmortizacionDecreciente( Partidas partidas , IMetodoAmortizaDA metodoAmortizaDA )
            :base (partidas != null ? partidas : new Partidas())
        {
            ((IMetodoAmortizacion)this).MetodoAmortizaDA = metodoAmortizaDA;		
        }
         
        protected internal override void CuotasCalcularPrimerMes()
		{
			// Becomes 1 when the start month already received its own instalment, and that
			// instalment is then counted in _nCuotasPendientes.
			int nCuotaNegativa = 0;
			int nPeriodo = 0;

			decimal nPorcentaje = ObtenerPorcentaje();
			int dFechaInicioAmortizacion = PartidaInventario._Fecha_Inicio_Amortizacion.Day;
			
			// Sums 1..n using whole steps, so a percentage of 4 gives 10 parts and 4.5 also gives
			// 10. A percentage below 1 leaves nPeriodo at 0, and the division into _nFijo then
			// throws.
			for(int i=1;i<= nPorcentaje;i++)
			{
				nPeriodo = nPeriodo+i;
			}

            for (int i = 1; i <= 12; i++)
            {
                int nMes;
                // Maps fiscal position i to a calendar month: with a shift of 6, position 1 is
                // July and position 7 gives remainder 1, January. A remainder of 0 means December.
                Math.DivRem (i+_nDesplazamientoInicial, 12, out nMes);
                nMes = (nMes == 0 ? 12 : nMes);

				// Days before the start date go into _nDiaIni, and days from the start date to the
				// fiscal year's end go into _nDiaFin. Every month's length is taken from the start
				// date's year.
				if (_nPosicionMesInicial > i )
					_nDiaIni = _nDiaIni + DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, nMes);

                if (_nPosicionMesInicial < i)
                    _nDiaFin = _nDiaFin + DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, nMes);

                if (_nPosicionMesInicial == i)
                {
                    // In the start month itself, the days before the start day count as before,
                    // and the start day through month end count as after.
                    _nDiaIni = _nDiaIni + (PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1);
                    _nDiaFin = _nDiaFin + (DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, nMes) - PartidaInventario._Fecha_Inicio_Amortizacion.Day + 1);
                }						
                    
			}

			//cálculo de la cuota anual
			_nFijo = PartidaInventario._Importe / nPeriodo;
            // The first year only covers the share of days from the start date onward. For
            // example, 1000 split as 10 parts gives _nFijo = 100; with n = 4 and a full year, the
            // annual instalment is 400.
            _nCuotaAnual = _oMascaraImporte.Redondeo(nPorcentaje * _nFijo * (_nDiaFin / (_nDiaIni + _nDiaFin)));
 
			//cálculo de la cuota mensual
			decimal nCuotaMensual;
            
			if (dFechaInicioAmortizacion == 1)
			{
				// A first-of-month start spreads the annual instalment evenly over the months from
				// the start position to 12: position 4 leaves 9 months, so 400 becomes 44.44 a
				// month.
				nCuotaMensual = _oMascaraImporte.Redondeo(_nCuotaAnual / (12 - (_nPosicionMesInicial - 1)));
				_nCuotaMensual = nCuotaMensual;
			}
			else
			{
				//cuota del mes inicial
                nCuotaMensual = _oMascaraImporte.Redondeo(_nCuotaAnual * (Convert.ToDecimal(DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, PartidaInventario._Fecha_Inicio_Amortizacion.Month) - dFechaInicioAmortizacion + 1) / _nDiaFin));
				//cuota del resto de meses
				
				int nResto;
                // Counts the months after the start month, (12 - position) wrapped into 1..12;
                // position 4 leaves 8 months.
                Math.DivRem(12 - _nPosicionMesInicial, 12, out nResto);
                nResto = (nResto == 0 ? 12 : (nResto < 0 ? nResto + 12 : nResto));

                _nCuotaMensual = _oMascaraImporte.Redondeo((_nCuotaAnual - nCuotaMensual) / nResto);
			}

			// Amount still to spread: the item amount less what was already amortized, with the
			// current period's posted amount added back.
			decimal nImporteTotal = _oMascaraImporte.Redondeo(PartidaInventario._Importe - this._nAmortizadoTotal + this._nPeriodoActualImporteAsentado);
			
			if (_nAmortizadoTotal == 0)
			{
				//calcular la posición del mes inicial para empezar,
				int nResto;
				
				Math.DivRem( PartidaInventario._Fecha_Inicio_Amortizacion.Month - _nDesplazamientoInicial, 12, out nResto);
                nResto = (nResto == 0 ? 12 : (nResto < 0 ? nResto + 12 : nResto));

				_nPosicionMesInicial = nResto;
                for (int i = 1; i < nResto; i++)
                {                    	

					// Months before the start position get zero in the current period row.
					SetPropertiesDecimal(_nPeriodoIndice, i, 0);
				}
				// el importe pendiente para las cuotas será
				if (dFechaInicioAmortizacion > 1)
				{
					// A mid-month start posts the prorated start-month instalment now. The
					// position then moves one month forward, so the first-year loop begins with
					// the following month.
					SetPropertiesDecimal(_nPeriodoIndice, _nPosicionMesInicial, nCuotaMensual);
                    nImporteTotal = _oMascaraImporte.Redondeo(PartidaInventario._Importe - nCuotaMensual);
                    _nAcumuladoMeses = _nAcumuladoMeses + nCuotaMensual;
					_nPosicionMesInicial++;
					nCuotaNegativa = 1;
				}
				            

			}
            // Counts instalments at one twelfth of the first annual amount: 1000 pending with an
            // annual amount of 400 gives 1000/400*12 = 30.
            _nCuotasPendientes = Convert.ToInt32(Math.Floor( nImporteTotal / _nCuotaAnual * 12) ) + nCuotaNegativa;

			if (nImporteTotal != _nCuotasPendientes * (_nCuotaAnual / 12))
			{
                // Works in hundredths to get what remains beyond the whole instalments. With 1000
                // pending and 350 a year, 34 instalments leave about 8.33, and 350 mod 12 leaves
                // 2.00 per year. Since 2*floor(34/12)+1 = 5 is less than 8.33, the count rises to
                // 35.
                decimal nAuxiliarImpPerAMes = _oMascaraImporte.Redondeo(nImporteTotal * 100 % (_nCuotaAnual / 12 * 100) / 100);
				decimal nAuxiliarCuotaPerAnual = _oMascaraImporte.Redondeo(_nCuotaAnual * 100 % 1200 / 100);

				// The cast applies after integer division, so the year count is already truncated.
				decimal nAuxiliarCalculo = nAuxiliarCuotaPerAnual * Math.Floor((decimal)(_nCuotasPendientes / 12)) + 1;
				

				if (nAuxiliarImpPerAMes - nAuxiliarCalculo > 0)
					_nCuotasPendientes = _nCuotasPendientes + 1;
			}

			// Guarantees at least one pending instalment.
			if (_nCuotasPendientes == 0)
				_nCuotasPendientes=_nCuotasPendientes+1;
		} 
        protected internal override void CuotasCalcularPrimerEjercicio()
		{
			// Covers the case where the whole amount went into one month: only the start position
			// gets it, and every other month of the row is zeroed.
			if (_nCuotasPendientes == 0 & _nCuotaMensual == PartidaInventario._Importe)
			{
				_nAcumuladoMeses = _nCuotaMensual;

                for (int i = 1; i <= 12; i++)
                {
                    if (i == _nPosicionMesInicial)
                        SetPropertiesDecimal(_nPeriodoIndice, i, _nCuotaMensual);
                    else
                        SetPropertiesDecimal(_nPeriodoIndice, i, 0);
				}
			}
			else
			{
				// Instalments already posted in the current period are taken off the count before
				// new months are written.
				_nCuotasPendientes = _nCuotasPendientes - _nPeriodoActualCuotasAsentadas;
 
				decimal nCuotaSinAjustar = _nCuotaMensual;
                nCuotaSinAjustar = _oMascaraImporte.Redondeo(nCuotaSinAjustar);

                // Months before the start position are not written in this branch.
                for (int i = this._nPosicionMesInicial; i <= 12; i++)
                {
                    // When only one instalment is left but more than a normal instalment remains,
                    // the count goes up by one, so the balance is not dumped into a single month.
                    // The comparison is reversed for negative amounts.
                    if (_nCuotasPendientes == 1)
                    {
                        if (PartidaInventario._Importe >= 0)
                        {
                            if (PartidaInventario._Importe - this._nAcumuladoTotal - _nAcumuladoMeses > nCuotaSinAjustar)
                                this._nCuotasPendientes = this._nCuotasPendientes + 1;
                        }
                        else
                        {
                            if (PartidaInventario._Importe - this._nAcumuladoTotal - _nAcumuladoMeses < nCuotaSinAjustar)
                                this._nCuotasPendientes = this._nCuotasPendientes + 1;
                        }
                    }

                    switch (_nCuotasPendientes)
                    {
                        case 0:
                            {
                                {
                                    SetPropertiesDecimal(_nPeriodoIndice, i, 0);
                                    break;
                                }
                            }
                        case 1:
                            {
                                // The last instalment takes the exact remaining balance, which
                                // makes _nAcumuladoTotal + _nAcumuladoMeses equal the item amount.
                                SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - this._nAcumuladoTotal - _nAcumuladoMeses);
                                _nCuotasPendientes = _nCuotasPendientes - 1;
                                _nAcumuladoMeses = PartidaInventario._Importe - this._nAcumuladoTotal;
                                break;
                            }
                        default:
                            {
                                // Month 12 takes whatever the annual amount still lacks, so
                                // monthly rounding is absorbed there.
                                if (i == 12)
                                {
                                    if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && PartidaInventario._Fecha_Inicio_Amortizacion.Month == _ld_periodoini.Month || _nPeriodoIndice > 0)
                                    {
                                        // The left side reduces to _nAcumuladoTotal +
                                        // _nCuotaAnual. If reaching the full annual amount would
                                        // pass the item amount, month 12 only gets what is left,
                                        // and nothing remains pending.
                                        if (Math.Abs(_nAcumuladoTotal + _nAcumuladoMeses + (_nCuotaAnual - _nAcumuladoMeses)) > Math.Abs(PartidaInventario._Importe))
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
                                    SetPropertiesDecimal(_nPeriodoIndice, i, nCuotaSinAjustar);
                                    _nCuotasPendientes = _nCuotasPendientes - 1;                                
                                    _nAcumuladoMeses = _nAcumuladoMeses + nCuotaSinAjustar;
                                }
                                break;
                            }
                    }//case
				}//for posiciones
			}
			
			// Closes the year: its months join the running total, and the detail row for this
			// period records the year's amount.
			this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
			_lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
		}		 
        protected internal override void CuotasCalcularRestoEjercicios()
		{
			this._nAcumuladoMeses = 0;

			decimal nPorcentaje = ObtenerPorcentaje();
			decimal nCuotaNoAjustar;
			nCuotaNoAjustar=0;
			int nImpPeriodo;
            int nAux;
			//posición del mes inicial
            Math.DivRem(PartidaInventario._Fecha_Inicio_Amortizacion.Month - _nDesplazamientoInicial, 12, out nImpPeriodo);
            nImpPeriodo = (nImpPeriodo == 0 ? 12 : (nImpPeriodo < 0 ? nImpPeriodo + 12 : nImpPeriodo));

			_nPosicionMesInicial = nImpPeriodo;
			int nBucle = Convert.ToInt32(nPorcentaje);			
			Math.DivRem(_nPosicionMesInicial - 1, 12, out nAux);
            // nAux is the number of months before the start position, or 12 when the start is at
            // position 1. It is the divisor for the pre-start months.
            nAux = (nAux == 0 ? 12 : nAux);
			// Each pass is one fiscal year that finishes digit-year nBucle and begins digit-year
			// nBucle-1. With n = 4, _nFijo = 100 and a first-of-month start at position 4, the
			// year is 4*100*3/12 + 3*100*9/12 = 325.
			while (nBucle > 1)
			{
				if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1)
                {					
                    _nCuotaAnual = _oMascaraImporte.Redondeo(nBucle * _nFijo * ((_nPosicionMesInicial - 1) / 12m));
                    _nCuotaAnual = _nCuotaAnual + _oMascaraImporte.Redondeo((nBucle - 1) * _nFijo* ((12 - (_nPosicionMesInicial - 1)) / 12m));
                
                }
				else
                {                    
                    // A mid-month start splits the two digit-years by the day counts from
                    // CuotasCalcularPrimerMes instead of by whole months.
                    _nCuotaAnual = _oMascaraImporte.Redondeo(nBucle * _nFijo * (_nDiaIni / (_nDiaIni + _nDiaFin)));
                    _nCuotaAnual = _nCuotaAnual + _oMascaraImporte.Redondeo((nBucle - 1) * _nFijo * (_nDiaFin / (_nDiaIni + _nDiaFin)));
				}

                nCuotaNoAjustar = nCuotaNoAjustar + this._nCuotaAnual;

				this._nPeriodoActual++;
				this._nPeriodoIndice++;
                
				// An existing detail row is reused, and a new one is added only when the list is
				// too short.
				if (_lisDetalleAmortiza.Count-1 < _nPeriodoIndice)
				{
					AmortizacionDetalle detalle;			
					detalle = new AmortizacionDetalle(this,this._nPeriodoActual);

					this._lisDetalleAmortiza.Add(detalle);					
				}
				////////////últimos ajustes para el mes inicial y los meses siguientes				

				for (int i = 1; i <= 12; i++)
				{
					if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1)
					{						
						if (i < _nPosicionMesInicial)
                            _nImporteTmp = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(nBucle * _nFijo * ((_nPosicionMesInicial - 1m) / 12)) / nAux); //12-anterior_meses_asignados
						else
							_nImporteTmp = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo((nBucle - 1) * _nFijo * ((12 - (_nPosicionMesInicial - 1m)) / 12)) / (12 - (_nPosicionMesInicial - 1m)));
					}
					else
					{
						if (i == _nPosicionMesInicial)
							_nImporteTmp = _oMascaraImporte.Redondeo((nBucle - 1) * _nFijo * ((DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year, PartidaInventario._Fecha_Inicio_Amortizacion.Month) - PartidaInventario._Fecha_Inicio_Amortizacion.Day + 1)/(_nDiaFin + _nDiaIni)) + (nBucle*_nFijo*((PartidaInventario._Fecha_Inicio_Amortizacion.Day-1)/(_nDiaFin+_nDiaIni))));
						else
							if (i > _nPosicionMesInicial)
								_nImporteTmp = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo((nBucle - 1) * _nFijo * ((12 - (_nPosicionMesInicial - 1m)) / 12)) / (12 - (_nPosicionMesInicial - 1m)));  
							else
								_nImporteTmp = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(nBucle * _nFijo * ((12 - (_nPosicionMesInicial - 1m)) / 12)) / (12 - (_nPosicionMesInicial - 1m)));
					}
					
					//último ajuste
					if (i == 12)
					{
						// If this year would pass the item amount, month 12 gets only what remains
						// to reach it exactly.
						if (Math.Abs(_nAcumuladoTotal + _nCuotaAnual) > Math.Abs(PartidaInventario._Importe))
						{
							//se ajusta a las cuotas					
							SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
							_nAcumuladoMeses = _nAcumuladoMeses + PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses);
						}
						else if (nBucle == 2 && Math.Abs(_nAcumuladoTotal + _nCuotaAnual) > Math.Abs(PartidaInventario._Importe) - 0.12m )
						{
							SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses));
							_nAcumuladoMeses = _nAcumuladoMeses + PartidaInventario._Importe - (_nAcumuladoTotal + _nAcumuladoMeses);
						}
						else
						{
							// se ajusta en la cuota o en la anual
							SetPropertiesDecimal(_nPeriodoIndice, i, _nImporteTmp + this._nCuotaAnual - (_nAcumuladoMeses + _nImporteTmp));
							_nAcumuladoMeses = _nCuotaAnual;
						}
						
					}
					else
					{
						////////////////////////////
						if (nBucle == 2)
						{							
							SetPropertiesDecimal(_nPeriodoIndice, i, _nImporteTmp);
							_nAcumuladoMeses = _nAcumuladoMeses + _nImporteTmp;
						}
						else
						{							
							SetPropertiesDecimal(_nPeriodoIndice, i, _nImporteTmp);
							_nAcumuladoMeses = _nAcumuladoMeses + _nImporteTmp;
						}
					}//calculo de la cuota mensual
						
				}//for posiciones
				
					
				this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
				_lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
				_nAcumuladoMeses = 0;

				_nCuotaAnual = _oMascaraImporte.Redondeo((PartidaInventario._Importe - _nAcumuladoTotal) * (nPorcentaje / 100));

				nBucle = nBucle - 1;
			}
			                      
			// What is left after the loop forms a final year, covering the last digit-year's
			// remaining months.
			_nCuotaAnual = _oMascaraImporte.Redondeo(PartidaInventario._Importe - _nAcumuladoTotal);

			if (_nCuotaAnual != 0)
			{
				this._nPeriodoActual++;
				this._nPeriodoIndice++;

				AmortizacionDetalle detalle;

				if (_lisDetalleAmortiza.Count-1 < this._nPeriodoIndice)
				{
					detalle = new AmortizacionDetalle(this, this._nPeriodoActual);
					this._lisDetalleAmortiza.Add(detalle);
				}

                _nImporteTmp = _oMascaraImporte.Redondeo(_oMascaraImporte.Redondeo(nBucle * _nFijo * ((_nPosicionMesInicial - 1m) / 12)) / nAux);
				
				for (int i = 1;i <= 12;i++)
				{
					SetPropertiesDecimal(_nPeriodoIndice, i, 0);
				}


				// A first-of-month start ends the month before the start position; a mid-month
				// start ends in the start month itself. The last month written takes the
				// remainder, so the year totals exactly _nCuotaAnual.
				for (int i = 1; i <= _nPosicionMesInicial - ((PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && _nPosicionMesInicial > 1) ? 2 : 1); i++)
				{
					SetPropertiesDecimal(_nPeriodoIndice, i, _nImporteTmp);
					_nAcumuladoMeses = _nAcumuladoMeses + _nImporteTmp;                    
				}
                SetPropertiesDecimal(_nPeriodoIndice, (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && _nPosicionMesInicial > 1) ? _nPosicionMesInicial - 1 : _nPosicionMesInicial, _nImporteTmp + _nCuotaAnual - (_nAcumuladoMeses + _nImporteTmp));

				_nAcumuladoMeses = _nCuotaAnual;				
				this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
				_lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
                _nAcumuladoMeses = 0;
                
			}
						
		

			// Drops detail rows beyond the last period written, left from an earlier, longer
			// schedule.
			for (int i = _lisDetalleAmortiza.Count - 1; i > _nPeriodoIndice; i--)				
				_lisDetalleAmortiza.RemoveAt(i);
         
			// Removes trailing rows whose annual amount is zero, stopping at the first nonzero row
			// from the end.
			for (int i = _lisDetalleAmortiza.Count - 1; i >= 0; i--)
			{
				if (_lisDetalleAmortiza[i]._ImporteAnual != 0)
					break;

				_lisDetalleAmortiza.RemoveAt(i);				
			}
				
		}
		

        protected override void CuotasActualizarFechaFinalAmortizacion()
        {
            // Only the Contable table recalculates the end date here; the base method runs in
            // every case.
            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                int nPosContadorMesFinAmortizacion = 0;
                int nPosultimoRegistroAmortizado = this._lisDetalleAmortiza.Count - 1;
                // The end date comes from the last detail row: its period gives the year, and its
                // last month with a nonzero amount gives the month.
                int nAuxAnnioFinAmortizacion = Convert.ToInt32(this._lisDetalleAmortiza[nPosultimoRegistroAmortizado]._Periodo);


                for (int i = 1; i <= 12; i++)
                {

                    decimal importe = GetPropertiesDecimal(nPosultimoRegistroAmortizado, i);
                    // The first zero month fixes the end at the month before it, but any later
                    // nonzero month moves the end forward again.
                    if (importe == 0 && nPosContadorMesFinAmortizacion == 0)
                        nPosContadorMesFinAmortizacion = i - 1;

                    if (importe != 0)
                        nPosContadorMesFinAmortizacion = i;
                }


                int iAux;

                Math.DivRem(nPosContadorMesFinAmortizacion + _nDesplazamientoInicial, 12, out iAux);
                nPosContadorMesFinAmortizacion = (iAux == 0 ? 12 : iAux);

                // A month earlier than the period's start month falls in the following calendar
                // year, so a period starting in July that ends in March moves one year on. With
                // the inverse shift, a month at or after the start month moves back one year
                // instead.
                if (!_lDesplazamientoInverso)
                    nAuxAnnioFinAmortizacion = (nPosContadorMesFinAmortizacion < _ld_periodoini.Month) ? nAuxAnnioFinAmortizacion + 1 : nAuxAnnioFinAmortizacion;
                else
                    nAuxAnnioFinAmortizacion = (nPosContadorMesFinAmortizacion < _ld_periodoini.Month) ? nAuxAnnioFinAmortizacion : nAuxAnnioFinAmortizacion - 1;

                int diasMes = DateTime.DaysInMonth(nAuxAnnioFinAmortizacion, nPosContadorMesFinAmortizacion);

                // A mid-month start ends on the day before the start day, so a start on the 15th
                // gives an end on the 14th.
                if (PartidaInventario._Fecha_Inicio_Amortizacion.Day > 1)
                {
                    if (diasMes > PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1)
                        diasMes = PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1;
                }


                try
                {
                    PartidaInventario._Fecha_Final_Amortizacion =
                        DateTime.ParseExact (
			             Convert.ToString(diasMes).PadLeft(2, '0') + "/" + 
			             Convert.ToString(nPosContadorMesFinAmortizacion).PadLeft(2, '0')  + "/" + 
			             Convert.ToString(nAuxAnnioFinAmortizacion).PadLeft(2, '0'), "dd/MM/yyyy",
			             System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // If the date string does not parse, the end date becomes today.
                    PartidaInventario._Fecha_Final_Amortizacion = System.DateTime.Today;
                }


            }

            base.CuotasActualizarFechaFinalAmortizacion();
        }
       
    
	}
}
