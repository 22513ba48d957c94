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
	public class MetodoAmortizacionDegresivo : AmortizacionCabecera
	{
		public MetodoAmortizacionDegresivo()
		{
			PartidaInventario = new Partidas();
		}
       public MetodoAmortizacionDegresivo( Partidas partidas ) : base(partidas)
       {

        }
       public MetodoAmortizacionDegresivo( IMetodoAmortizaDA metodoAmortizaDA )
           : this (null,metodoAmortizaDA )
       {
       }
	   public MetodoAmortizacionDegresivo( Partidas partidas , IMetodoAmortizaDA metodoAmortizaDA )
            :base (partidas != null ? partidas : new Partidas())
        {
            ((IMetodoAmortizacion)this).MetodoAmortizaDA = metodoAmortizaDA;		
        }
		
		
		protected internal override void CuotasCalcularPrimerMes()
		{
			int nCuotaNegativa=0;

			// The monthly instalment is one twelfth of the annual amount set before this method
			// runs. That amount must not be zero, because it is divided by later on.
			_nCuotaMensual = _oMascaraImporte.Redondeo(_nCuotaAnual / 12);
			
			// Amounts already posted in the current period are added back so those months are
			// recomputed.
			decimal nImporteTotal = _oMascaraImporte.Redondeo(PartidaInventario._Importe - _nAmortizadoTotal + _nPeriodoActualImporteAsentado);

			int dFechaInicioAmortizacion = PartidaInventario._Fecha_Inicio_Amortizacion.Day;
			int DIM = DateTime.DaysInMonth(PartidaInventario._Fecha_Inicio_Amortizacion.Year,PartidaInventario._Fecha_Inicio_Amortizacion.Month);
			
			if (_nAmortizadoTotal == 0)
			{
				//calcular la posición del mes inicial para empezar,
				int nResto;
				
				// The calendar start month is mapped to its fiscal-year position, with results of
				// 0 or below folded into 1..12.
				Math.DivRem(PartidaInventario._Fecha_Inicio_Amortizacion.Month - _nDesplazamientoInicial, 12, out nResto);
				nResto = nResto == 0 ? 12 : nResto < 0 ? nResto + 12 : nResto; 
				_nPosicionMesInicial = nResto;

                for (int i = 1; i < nResto; i++)
                {
					SetPropertiesDecimal(_nPeriodoIndice , i, 0);
				}
				// el importe pendiente para las cuotas será
				if (dFechaInicioAmortizacion > 1)
				{
					// A mid-month start prorates the first month by days. Starting on day 16 of a
					// 30-day month gives 15/30 of the monthly instalment.
					decimal nImporteMensual = _oMascaraImporte.Redondeo(((DIM - dFechaInicioAmortizacion + 1) / Convert.ToDecimal(DIM) )* _nCuotaMensual);
					SetPropertiesDecimal ( _nPeriodoIndice , _nPosicionMesInicial , nImporteMensual);
                    nImporteTotal = _oMascaraImporte.Redondeo(PartidaInventario._Importe - nImporteMensual);
                    _nAcumuladoMeses = _nAcumuladoMeses + nImporteMensual;
					// The partial month has already been written, so the regular instalments begin
					// at the next position. nCuotaNegativa counts the partial month among the
					// pending instalments.
					_nPosicionMesInicial++;
					nCuotaNegativa = 1;

				}

			}
			// The pending instalments are the remaining amount divided by the monthly amount,
			// rounded down. A leftover fraction, checked on amounts scaled to cents, can add one
			// more month.
			_nCuotasPendientes = Convert.ToInt32(decimal.Floor(nImporteTotal / _nCuotaAnual * 12)) + nCuotaNegativa;


			if (nImporteTotal != _nCuotasPendientes * (_nCuotaAnual / 12))
			{
                decimal nAuxiliarImpPerAMes = _oMascaraImporte.Redondeo(nImporteTotal * 100 % (_nCuotaAnual / 12 * 100) / 100);
				decimal nAuxiliarCuotaPerAnual = _oMascaraImporte.Redondeo(_nCuotaAnual * 100 % 1200 / 100);

                decimal nAuxiliarCalculo = nAuxiliarCuotaPerAnual * decimal.Floor((decimal)(_nCuotasPendientes / 12)) + 1;

				if (nAuxiliarImpPerAMes - nAuxiliarCalculo > 0)
					_nCuotasPendientes = _nCuotasPendientes + 1;
			}

			// There is always at least one pending instalment.
			if (_nCuotasPendientes == 0)
				_nCuotasPendientes=_nCuotasPendientes+1;


		}
        protected internal override void CuotasCalcularPrimerEjercicio()
		{
			// When the whole amount fits in one monthly instalment, it is placed only at the start
			// position.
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

				_nCuotasPendientes = _nCuotasPendientes - _nPeriodoActualCuotasAsentadas;
 
				decimal nCuotaSinAjustar = _nCuotaMensual;
                nCuotaSinAjustar = _oMascaraImporte.Redondeo(nCuotaSinAjustar);

                for (int i = _nPosicionMesInicial; i <= 12; i++)
                {
                    // On the last pending month, a remainder larger than one instalment adds
                    // another month. The comparison is reversed for negative amounts.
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
                                // The final instalment takes the exact remainder, so the running
                                // total ends at _Importe.
                                SetPropertiesDecimal(_nPeriodoIndice, i, PartidaInventario._Importe - this._nAcumuladoTotal - _nAcumuladoMeses);
                                _nCuotasPendientes = _nCuotasPendientes - 1;
                                _nAcumuladoMeses = PartidaInventario._Importe - this._nAcumuladoTotal;
                                break;
                            }
                        default:
                            {							
                                SetPropertiesDecimal(_nPeriodoIndice, i, nCuotaSinAjustar);
                                _nCuotasPendientes = _nCuotasPendientes - 1;                                
                                _nAcumuladoMeses = _nAcumuladoMeses + nCuotaSinAjustar;
                                break;
                            }
					}//case
				}//for posiciones
			}

			this._nAcumuladoTotal= this._nAcumuladoTotal+ this._nAcumuladoMeses;
			_lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
			

		}
        protected internal override void CuotasCalcularRestoEjercicios()
		{
			_nAcumuladoMeses = 0;
			
			
			decimal nPorcentaje = ObtenerPorcentaje();
            // Each year depreciates a percentage of what remains. Full years continue while the
            // remaining amount is above that percentage of the original amount.
            decimal nImporteComp = _oMascaraImporte.Redondeo(PartidaInventario._Importe * (nPorcentaje / 100));
                              
            decimal auxImpAmortizedTotal;

			// For example, with 100,000 at 20%, the threshold is 20,000. The year with 100,000
			// remaining takes 20,000, and the year with 80,000 remaining takes 16,000.
			while (PartidaInventario._Importe - this._nAcumuladoTotal > nImporteComp)
			{
				auxImpAmortizedTotal = _oMascaraImporte.Redondeo((PartidaInventario._Importe - _nAcumuladoTotal) * (nPorcentaje / 100));				
                decimal nImportePeriod = _oMascaraImporte.Redondeo(auxImpAmortizedTotal / 12);
				this._nPeriodoActual++;
                this._nPeriodoIndice++;
                
                if (_lisDetalleAmortiza.Count-1 < _nPeriodoIndice)
				{
					AmortizacionDetalle detalle;			
					detalle = new AmortizacionDetalle(this,this._nPeriodoActual);

					this._lisDetalleAmortiza.Add(detalle);					
				}

				for (int i = 1; i <= 12; i++)
				{
					if (i == 12) //// último ajuste
					{
						//					se ajusta en la cuota
						
						SetPropertiesDecimal(_nPeriodoIndice, i, nImportePeriod + (auxImpAmortizedTotal - (_nAcumuladoMeses + nImportePeriod)));
						_nAcumuladoMeses = auxImpAmortizedTotal;						
					} 
					else
					{						
						SetPropertiesDecimal(_nPeriodoIndice, i, nImportePeriod);
						_nAcumuladoMeses = _nAcumuladoMeses + nImportePeriod;						
					}
				} 
					
                this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
				_lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
				_nAcumuladoMeses = 0;
			}
						

			// The remaining balance below the threshold is depreciated in one last year, spread
			// over 12 months.
			auxImpAmortizedTotal= _oMascaraImporte.Redondeo( PartidaInventario._Importe - this._nAcumuladoTotal);
			decimal nImportePeriodFinal = _oMascaraImporte.Redondeo(auxImpAmortizedTotal / 12);
			this._nPeriodoActual++;
            this._nPeriodoIndice++;
                
            if (_lisDetalleAmortiza.Count - 1 < _nPeriodoIndice)
			{
				AmortizacionDetalle detalle;
				detalle = new AmortizacionDetalle(this,this._nPeriodoActual);
				this._lisDetalleAmortiza.Add(detalle);
			}

			for (int i = 1; i <= 12; i++)
            {					
                if (i == 12)/// último ajuste
				{					
					SetPropertiesDecimal(_nPeriodoIndice, i, nImportePeriodFinal + (auxImpAmortizedTotal - (_nAcumuladoMeses + nImportePeriodFinal)));
					_nAcumuladoMeses = auxImpAmortizedTotal;					
				} 
					else
				{
					
					SetPropertiesDecimal(_nPeriodoIndice, i, nImportePeriodFinal);
					_nAcumuladoMeses = _nAcumuladoMeses + nImportePeriodFinal;					
				}
					
			}
				

            this._nAcumuladoTotal =this._nAcumuladoTotal + this._nAcumuladoMeses;
            _lisDetalleAmortiza[_nPeriodoIndice]._ImporteAnual = _nAcumuladoMeses;
            _nAcumuladoMeses = 0;

			 
			
			// Periods beyond the last computed one are dropped, then trailing zero-amount rows are
			// removed.
			for (int i = _lisDetalleAmortiza.Count - 1; i > _nPeriodoIndice; i--)
			{
                _lisDetalleAmortiza.RemoveAt(i);
            }
         
			for (int i = _lisDetalleAmortiza.Count - 1; i >= 0; i--)
			{
                if (_lisDetalleAmortiza[i]._ImporteAnual != 0)
					break;
               
				_lisDetalleAmortiza.RemoveAt(i);			
			}
		}

        protected override void CuotasActualizarFechaFinalAmortizacion()
        {
            if (TablaAmortizacion == TablaAmortizacion.Contable)
            {
                int nPosContadorMesFinAmortizacion = 0;
                int nPosultimoRegistroAmortizado = this._lisDetalleAmortiza.Count - 1;
                // The year comes from the last row's period, and the month from its last month
                // with a nonzero amount, mapped back to the calendar.
                int nAuxAnnioFinAmortizacion = Convert.ToInt32(this._lisDetalleAmortiza[nPosultimoRegistroAmortizado]._Periodo);


                for (int i = 1; i <= 12; i++)
                {

                    decimal importe = GetPropertiesDecimal(nPosultimoRegistroAmortizado, i);
                    if (importe == 0 && nPosContadorMesFinAmortizacion == 0)
                        nPosContadorMesFinAmortizacion = i - 1;

                    if (importe != 0)
                        nPosContadorMesFinAmortizacion = i;
                }


                int iAux;

                Math.DivRem(nPosContadorMesFinAmortizacion + _nDesplazamientoInicial, 12, out iAux);
                nPosContadorMesFinAmortizacion = (iAux == 0 ? 12 : iAux);

                // A month before the fiscal-year start month moves the year forward, or keeps it
                // when the offset runs backwards, in which case later months move it back.
                if (!_lDesplazamientoInverso)
                    nAuxAnnioFinAmortizacion = (nPosContadorMesFinAmortizacion < _ld_periodoini.Month) ? nAuxAnnioFinAmortizacion + 1 : nAuxAnnioFinAmortizacion;
                else
                    nAuxAnnioFinAmortizacion = (nPosContadorMesFinAmortizacion < _ld_periodoini.Month) ? nAuxAnnioFinAmortizacion : nAuxAnnioFinAmortizacion - 1;

                int diasMes = DateTime.DaysInMonth(nAuxAnnioFinAmortizacion, nPosContadorMesFinAmortizacion);

                // The end date is the last day of that month. If the date cannot be built, today's
                // date is used.
                try
                {
                    PartidaInventario._Fecha_Final_Amortizacion =
                        DateTime.ParseExact( 
			             Convert.ToString(diasMes).PadLeft(2, '0') + "/" + 
			             Convert.ToString(nPosContadorMesFinAmortizacion).PadLeft(2, '0')  + "/" + 
			             Convert.ToString(nAuxAnnioFinAmortizacion).PadLeft(2, '0'), "dd/MM/yyyy",
			             System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    PartidaInventario._Fecha_Final_Amortizacion = System.DateTime.Today;
                }


            }

            base.CuotasActualizarFechaFinalAmortizacion();
        }
		
	}


}
