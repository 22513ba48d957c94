/*
 * Builds a straight-line amortization schedule for one inventory item by spreading the annual
 * installment over monthly slots of AmortizacionDetalle rows. CuotasCalcularPrimerMes fixes the
 * monthly installment, the starting slot, an optional prorated first month and the number of
 * pending installments; CuotasCalcularPrimerEjercicio fills the rest of the first period;
 * CuotasCalcularRestoEjercicios adds and fills periods until nothing is pending, then trims unused
 * rows. These methods share base-class counters (_nCuotasPendientes, _nAcumuladoMeses,
 * _nAcumuladoTotal, _nPeriodoIndice, _nPosicionMesInicial), so each depends on the values the
 * previous one left. CuotasActualizarFechaFinalAmortizacion then derives the end date from the
 * last filled slot for the accounting table.
 */
using System;
using System.Data.Common;
using gardenix.amortiza.Negocio.Interficies;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.db;
using gardenix.amortiza.DataAccess.Interfaz;

namespace gardenix.amortiza.Negocio.Clases
{
  public class MetodoAmortizacionLineal : AmortizacionCabecera
  {

    /// <summary>
    /// Starts with an empty inventory item rather than a null one.
    /// </summary>
    public MetodoAmortizacionLineal() : base()
    {
      this.PartidaInventario = new Partidas();
    }

    public MetodoAmortizacionLineal(Partidas partidas) : base(partidas)
    {


    }

    /// <summary>
    /// Uses the base parameterless constructor, then assigns the item and the
    /// installment-calculation type directly.
    /// </summary>
    public MetodoAmortizacionLineal(Partidas partidas, TipoCalculoCuota tipoCalculo) 
    {
      PartidaInventario = partidas;
      TipoCalculoCuota = tipoCalculo;
    }

    /// <summary>
    /// Chains with a null item, which the next constructor replaces with a new empty Partidas.
    /// </summary>
    public MetodoAmortizacionLineal(IMetodoAmortizaDA metodoAmortizaDA):this(null,metodoAmortizaDA)
    {
      

    }

    /// <summary>
    /// The data-access object is assigned through the IMetodoAmortizacion view of this instance.
    /// </summary>
    public MetodoAmortizacionLineal(Partidas partidas, IMetodoAmortizaDA metodoAmortizaDA) : base( partidas ?? new Partidas())
    {

      ((IMetodoAmortizacion)this).MetodoAmortizaDA = metodoAmortizaDA;
    }

    /// <summary>
    /// Prepares the first period: monthly installment, starting slot, prorated first month and the
    /// count of installments still to assign.
    /// </summary>
    protected internal override void CuotasCalcularPrimerMes()
    {
      Int32 nCuotas = 0;
      decimal nResto;
      int nDiasMesInicial;

      // Monthly installment is the rounded twelfth of the annual one, e.g. annual 1200 gives 100.
      this._nCuotaMensual = _oMascaraImporte.Redondeo(this._nCuotaAnual / 12);
      // Balance still to amortize: item amount minus everything amortized, plus what was already
      // posted in the current period, since that period is recalculated.
      nResto = _oMascaraImporte.Redondeo(this.PartidaInventario._Importe - this._nAmortizadoTotal + this._nPeriodoActualImporteAsentado);
      nDiasMesInicial = this.PartidaInventario._Fecha_Inicio_Amortizacion.Day;
      var nDiasMesCompletoInicial = DateTime.DaysInMonth(this.PartidaInventario._Fecha_Inicio_Amortizacion.Year, this.PartidaInventario._Fecha_Inicio_Amortizacion.Month);


      // The starting slot and proration apply only when nothing has been amortized yet.
      if (this._nAmortizadoTotal == 0)
      {

        int nDesplazado;
        // Maps the start month onto a slot 1..12 after the displacement: month 3 with displacement
        // 0 gives 3; month 2 with displacement 5 gives -3, then 9; a remainder of 0 becomes 12.
        Math.DivRem(this.PartidaInventario._Fecha_Inicio_Amortizacion.Month - this._nDesplazamientoInicial, 12, out nDesplazado);
        nDesplazado = nDesplazado == 0 ? 12 : nDesplazado < 0 ? nDesplazado + 12 : nDesplazado;

        //Establecemos la posicion inicial y ponemos a cero los meses que no se utilizan
        this._nPosicionMesInicial = nDesplazado;
        // Slots before the start are zeroed.
        for (var i = 1; i < this._nPosicionMesInicial; i++)
        {

          SetPropertiesDecimal(this._nPeriodoIndice, i, 0);

        }


        // A start after day 1 prorates the first month by remaining days: start on day 16 of a
        // 30-day month with monthly 100 gives 15/30 x 100 = 50.
        if (nDiasMesInicial > 1)
        {
          var nCalculoMes = this._oMascaraImporte.Redondeo((((nDiasMesCompletoInicial - nDiasMesInicial + 1) / (decimal) nDiasMesCompletoInicial)) * (this._nCuotaMensual));

          SetPropertiesDecimal(this._nPeriodoIndice, this._nPosicionMesInicial, nCalculoMes);
          // The balance becomes the item amount minus the prorated amount; in this branch nothing
          // has been amortized yet.
          nResto = this._oMascaraImporte.Redondeo(this.PartidaInventario._Importe - nCalculoMes);
          this._nAcumuladoMeses += nCalculoMes;

          //Actualizo la posicion del array
          this._nPosicionMesInicial ++;

          nCuotas = 1;

        }




      }


        

      // Pending installments are the whole months the balance covers plus the prorated one:
      // balance 950 with annual 1200 gives floor(9.5) = 9, plus 1 = 10.
      this._nCuotasPendientes = Convert.ToInt32(Math.Floor(nResto / this._nCuotaAnual * 12)) + nCuotas;

      // When the balance is not a whole number of monthly installments, an extra one is added if
      // the leftover is large enough. In the 950 case: nResto1 = 50, nResto2 = 1200 mod 12 = 0,
      // and 10/12 is integer division giving 0, so 50 - 1 > 0 and pending becomes 11.
      if (nResto != this._nCuotasPendientes * (this._nCuotaAnual / 12))
      {
        var nResto1 = _oMascaraImporte.Redondeo((nResto * 100) % ((this._nCuotaAnual / 12) * 100) / 100);
        var nResto2 = _oMascaraImporte.Redondeo((this._nCuotaAnual * 100) % (1200) / 100);
        if (nResto1 - (nResto2 * (this._nCuotasPendientes / 12) + 1) > 0)
        { this._nCuotasPendientes++; }
      }
      //Por si el lo calculado es menor que 1
      if (this._nCuotasPendientes == 0) { this._nCuotasPendientes++; }


    }

    /// <summary>
    /// Fills the first period from the starting slot onwards and records its annual total.
    /// </summary>
    protected internal override void CuotasCalcularPrimerEjercicio()
    {
      decimal nResto;
      // Single-installment case: the whole item amount fits in one monthly installment, so it goes
      // into the starting slot and every other slot is zero.
      if (this._nCuotasPendientes == 0 & this._nCuotaMensual == this.PartidaInventario._Importe)
      {
        this._nAcumuladoMeses = this._nCuotaMensual;
        for (var i = 1; i <= 12; i++)
        {

          if (i == this._nPosicionMesInicial)
          {
            this.SetPropertiesDecimal(this._nPeriodoIndice, i, this._nCuotaMensual);
          }
          else
          {

            this.SetPropertiesDecimal(this._nPeriodoIndice, i, 0);
          }
        }
        
      }
      else
      {
        // Installments already posted in this period are no longer pending.
        this._nCuotasPendientes = this._nCuotasPendientes - this._nPeriodoActualCuotasAsentadas;
        nResto = this._nCuotaMensual;

        nResto = this._oMascaraImporte.Redondeo(nResto);
        for (var i = this._nPosicionMesInicial; i <= 12; i++)
        {
          // On the last pending installment, one more is added if the remaining balance still
          // exceeds a monthly installment; the test is mirrored for negative item amounts.
          if (this._nCuotasPendientes == 1)
          {
            if (this.PartidaInventario._Importe >= 0)
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses > nResto)
              {
                this._nCuotasPendientes++;
              }

            }
            else
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses < nResto)
              {
                this._nCuotasPendientes++;
              }
            }
          }
          // 0 pending zeroes the slot; 1 pending places the exact remaining balance so the total
          // reaches the item amount; otherwise a regular installment is placed.
          switch (this._nCuotasPendientes)
          {
            case 0: SetPropertiesDecimal(this._nPeriodoIndice, i, 0); break;
            case 1:
            SetPropertiesDecimal(this._nPeriodoIndice, i, PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses);
            this._nCuotasPendientes--;
            this._nAcumuladoMeses = this.PartidaInventario._Importe - this._nAcumuladoTotal;
            break;
            default:
              if (i == 12)
              {
                // && binds tighter than ||, so this holds when the item starts on day 1 of the
                // period's starting month, or for any period after the first.
                if (PartidaInventario._Fecha_Inicio_Amortizacion.Day == 1 && this.PartidaInventario._Fecha_Inicio_Amortizacion.Month == _ld_periodoini.Month || _nPeriodoIndice > 0)
                {
                  // The left side equals the total amortized plus one full annual installment; if
                  // that would exceed the item amount, slot 12 takes only what remains and nothing
                  // stays pending.
                  if (Math.Abs(this._nAcumuladoTotal + this._nAcumuladoMeses  + (this._nCuotaAnual - this._nAcumuladoMeses)) > Math.Abs( PartidaInventario._Importe))
                  {
                    SetPropertiesDecimal(this._nPeriodoIndice, i, PartidaInventario._Importe - (this._nAcumuladoTotal + this._nAcumuladoMeses));
                    this._nCuotasPendientes = 0;
                    this._nAcumuladoMeses = this._nAcumuladoMeses + (this.PartidaInventario._Importe - (this._nAcumuladoTotal + this._nAcumuladoMeses));
                  }
                  else
                  {
                    // Otherwise slot 12 receives the annual installment minus the months already
                    // filled, which absorbs rounding.
                    SetPropertiesDecimal(this._nPeriodoIndice, i, this._nCuotaAnual - this._nAcumuladoMeses);
                    this._nCuotasPendientes--;
                    this._nAcumuladoMeses = this._nAcumuladoMeses + (this._nCuotaAnual - this._nAcumuladoMeses);
                  }
                }
                else
                {
                  // For a shifted or prorated first period, slot 12 takes the annual installment
                  // minus eleven monthly ones: annual 1000, monthly 83.33, gives 1000 - 916.63 =
                  // 83.37.
                  SetPropertiesDecimal(this._nPeriodoIndice, i, this._nCuotaAnual - 11 * nResto);
                  this._nCuotasPendientes--;
                  this._nAcumuladoMeses = this._nAcumuladoMeses + (this._nCuotaAnual - 11 * nResto);
                }
              }
              else
              {
                SetPropertiesDecimal(this._nPeriodoIndice, i, nResto);
                this._nCuotasPendientes--;
                this._nAcumuladoMeses = this._nAcumuladoMeses + nResto;
              }
            break;
          }
        }
      }

      // The period's months are added to the running total and stored as the row's annual amount.
      this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
      this._lisDetalleAmortiza[this._nPeriodoIndice]._ImporteAnual = this._nAcumuladoMeses;
    }

    /// <summary>
    /// Fills later periods one row at a time until no installment is pending, then removes leftover
    /// rows.
    /// </summary>
    protected internal override void CuotasCalcularRestoEjercicios()
    {
      this._nAcumuladoMeses = 0;
      // The amount placed in regular slots starts as the monthly installment.
      decimal nIncremento = (decimal) this._nCuotaMensual;

      while (this._nCuotasPendientes >= 1)
      {
        this._nPeriodoActual++;
        this._nPeriodoIndice++;
         // Existing rows from an earlier calculation are reused; a new row is added only past the
         // end of the list.
         if (this._lisDetalleAmortiza.Count - 1 < this._nPeriodoIndice)                           
        {
          AmortizacionDetalle oItem = new AmortizacionDetalle(this, _nPeriodoActual);
          this._lisDetalleAmortiza.Add(oItem);
        }

        if (PartidaInventario._Importe >= 0)
        {
          // An installment is added when the balance exceeds pending x monthly by more than 0.05
          // and at most 12 are pending; the negative case mirrors this with -0.05.
          if (this.PartidaInventario._Importe - this._nAcumuladoTotal - (this._nCuotaMensual * this._nCuotasPendientes) > 0.05m && this._nCuotasPendientes <= 12)
          {
            this._nCuotasPendientes++;
          }
          // When the regular amount times the slots after the starting slot exceeds the annual
          // installment, the amount becomes one cent (minus one cent for negative items).
          if (nIncremento * (12 - this._nPosicionMesInicial) > this._nCuotaAnual)
          {
            nIncremento = 0.01m;
          }

        }
        else
        {

          if (this.PartidaInventario._Importe - this._nAcumuladoTotal - (this._nCuotaMensual * this._nCuotasPendientes) < -0.05m && this._nCuotasPendientes <= 12)
          {
            this._nCuotasPendientes++;
          }
          if (nIncremento * (12 - this._nPosicionMesInicial ) < this._nCuotaAnual)
          {
            nIncremento = -0.01m;
          }
        }
        for (var i = 1; i <= 12; i++)
        {

          // As in the first period, a last installment smaller than the balance allows gets one
          // more installment.
          if (this._nCuotasPendientes == 1)
          {

            if (this.PartidaInventario._Importe >= 0)
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses > nIncremento)
              {
                this._nCuotasPendientes++;
              }

            }
            else
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses < nIncremento)
              {
                this._nCuotasPendientes++;
              }
            }
          }

          // With several pending, a balance below the regular amount collapses to the final
          // installment; at slot 12 this happens only if the balance is also below the slot-12
          // balancing amount.
          if (this._nCuotasPendientes > 1)
          {
            
            if (this.PartidaInventario._Importe >= 0)
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses < nIncremento)
              {
                if (i == 12)
                {
                  if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses < this._nCuotaAnual - this._nAcumuladoMeses)
                  {
                    this._nCuotasPendientes = 1;
                  }
                }
                else
                {
                  this._nCuotasPendientes = 1;
                }
               }

            }
            else
            {
              if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses > nIncremento)
              {
                
                if (i == 12)
                  {
                    if (this.PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses > this._nCuotaAnual - this._nAcumuladoMeses)
                  {
                    this._nCuotasPendientes = 1;
                  }
                  }
                  else
                  {
                    this._nCuotasPendientes = 1;
                  }
                
              }
            }
          }


          // Same placement rules as the first period: slot 12 absorbs the difference between the
          // annual installment and the months already filled.
          switch (this._nCuotasPendientes)
          {
            case 0: SetPropertiesDecimal(this._nPeriodoIndice, i, 0); break;
            case 1:
            SetPropertiesDecimal(this._nPeriodoIndice, i, PartidaInventario._Importe - this._nAcumuladoTotal - this._nAcumuladoMeses);
            this._nCuotasPendientes--;
            this._nAcumuladoMeses = this.PartidaInventario._Importe - this._nAcumuladoTotal;
            break;
            default:
            if (i == 12)
            {
              SetPropertiesDecimal(this._nPeriodoIndice, i, this._nCuotaAnual - this._nAcumuladoMeses);
              this._nCuotasPendientes--;
              this._nAcumuladoMeses = this._nAcumuladoMeses + (this._nCuotaAnual - this._nAcumuladoMeses);
            }
            else
            {
              SetPropertiesDecimal(this._nPeriodoIndice, i, nIncremento);
              this._nCuotasPendientes--;
              this._nAcumuladoMeses = this._nAcumuladoMeses + nIncremento;
            }
            break;
          }
        }
        // Stores the period total, adds it to the running total and resets the month accumulator
        // for the next period.
        this._lisDetalleAmortiza[this._nPeriodoIndice]._ImporteAnual = this._nAcumuladoMeses;
        this._nAcumuladoTotal = this._nAcumuladoTotal + this._nAcumuladoMeses;
        this._nAcumuladoMeses = 0;
        // Reaching the item amount exactly ends the loop even if installments were still counted
        // as pending.
        if (Math.Abs( this.PartidaInventario._Importe - this._nAcumuladoTotal) == 0)
        {
          this._nCuotasPendientes = 0;
        }
      }

      //Limpiamos la lista de los usado por si era demasiado largo
      for (var i = this._lisDetalleAmortiza.Count - 1; i > this._nPeriodoIndice; i--)
      {
        this._lisDetalleAmortiza.RemoveAt(i);
      }

      // Quitamos los periodos finales sin importe
      for (var i = this._lisDetalleAmortiza.Count - 1; i >= 0; i--)
      {
        if (this._lisDetalleAmortiza[i]._ImporteAnual != 0)
          break;
        this._lisDetalleAmortiza.RemoveAt(i);
      }

    }

    /// <summary>
    /// Only the accounting table derives the end date, from the last month with a nonzero amount
    /// in the last row.
    /// </summary>
    protected override void CuotasActualizarFechaFinalAmortizacion()
    {

      if (TablaAmortizacion == TablaAmortizacion.Contable)
      {
        Int32 nMes = 0;
        // An empty list would make this index -1 and the row lookup would throw.
        Int32 nUltimaLinea =  this._lisDetalleAmortiza.Count - 1;

        Int32 nPeriodo = Convert.ToInt32(this._lisDetalleAmortiza[nUltimaLinea]._Periodo);

        // nMes ends as the last slot with a nonzero amount: slots 1 to 5 filled gives 5; when slot
        // 1 is zero nMes is 0 until a later nonzero slot replaces it.
        for (var i = 1; i <= 12; i++ )
        {
          var curImporte = this.GetPropertiesDecimal(nUltimaLinea, i); 

          if (curImporte == 0 && nMes == 0)
          {
            nMes = i - 1;
          }

          if (curImporte != 0)
          {
            nMes = i;
          }
        }

        int nDesplazado;
        // Shifts the slot back to a calendar month: slot 5 with displacement 3 gives 8; slot 10
        // with displacement 3 gives remainder 1, month 1; remainder 0 becomes 12.
        Math.DivRem(nMes + this._nDesplazamientoInicial , 12, out nDesplazado);
        nMes = nDesplazado == 0 ? 12 : nDesplazado;

        // A month earlier than the period's starting month falls in the next year, or in the same
        // year with inverse displacement, where the other months move to the previous year.
        if (!this._lDesplazamientoInverso)
        {
          nPeriodo = (nMes < this._ld_periodoini.Month) ? nPeriodo + 1 : nPeriodo;
        }
        else
        {
          nPeriodo = (nMes < this._ld_periodoini.Month) ? nPeriodo  : nPeriodo - 1;
        }


        // The end day is the last day of the month, or the day before the start day when that is
        // smaller: a start on day 16 ends on day 15.
        var nDia = DateTime.DaysInMonth(nPeriodo, nMes);

        if (this.PartidaInventario._Fecha_Inicio_Amortizacion.Day > 1)
        {
          if (nDia > (this.PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1))
          {
            nDia = this.PartidaInventario._Fecha_Inicio_Amortizacion.Day - 1;
          }
        }



        // The date is assembled as dd/MM/yyyy text and parsed with the invariant culture; if
        // parsing fails, today's date is used.
        try
        {

          this.PartidaInventario._Fecha_Final_Amortizacion = DateTime.ParseExact(Convert.ToString(nDia).PadLeft(2, '0') + "/" + Convert.ToString(nMes).PadLeft(2, '0') + "/" + Convert.ToString(nPeriodo), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {

          this.PartidaInventario._Fecha_Final_Amortizacion = DateTime.Today;
        }
      }

      // The base update runs for every table kind, after any accounting-table end date has been
      // set.
      base.CuotasActualizarFechaFinalAmortizacion();

    }



  }
}
