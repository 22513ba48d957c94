/*
 * Handles the write-off of an inventory item and the accounting entries it needs, and decides
 * whether an item may be deleted. GenerarBajaAmortizacion turns _Fecha_Baja_Amortizacion into a
 * fiscal year, a plan column and a fraction of the month. GenerarAsientoBaja then marks the fiscal
 * and accounting plan cells as processed and collects the accounting cells in a working table. It
 * posts one depreciation entry per Tipo 1 row, then a three-line write-off entry, and stamps the
 * resulting entry keys back into the plan. The code shares the plan lists, the period bounds
 * _ld_periodoini and _ld_periodofin, and the account fields loaded by ObtenerCuentasAmortizacion.
 */
using gardenix.amortiza.Negocio.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.contabilidad;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using System.Data.Common;
using System.Globalization;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Checks and prepares a write-off before GenerarAsientoBaja runs. It returns false and
        /// clears _Fecha_Baja_Amortizacion when the target cell is already posted, when no accounts
        /// are found, or when the user declines an out-of-period date.
        /// </summary>
        private bool GenerarBajaAmortizacion()
        {
            // The .Value calls require _Fecha_Baja_Amortizacion to be set before this method is
            // called.
            Int32 lnEjercicio = _Fecha_Baja_Amortizacion.Value.Year;
            Int32 lnMes = _Fecha_Baja_Amortizacion.Value.Month;
            Int32 lnIndice = 0;
            decimal lnPorcentaje = 0;
            Int32 lnDiasMes;

            // Turns the calendar year into the fiscal year of the plan. For example, with a period
            // starting in July, March 2024 gives 2023 in the normal case. In the inverse case it
            // gives 2024, and September 2024 gives 2025.
            if (!_lDesplazamientoInverso)
            {
                lnEjercicio = lnMes < _ld_periodoini.Month ? lnEjercicio - 1 : lnEjercicio;
            }
            else
            {
                lnEjercicio = lnMes < _ld_periodoini.Month ? lnEjercicio : lnEjercicio + 1;
            }
            // Maps the calendar month to a plan column from 1 to 12. With an offset of 6, March
            // gives (3-6+12) rem 12 = 9. June gives 12 rem 12 = 0, which becomes column 12.
            int x = Math.DivRem((lnMes - _nDesplazamientoInicial) + 12, 12, out int period);
            period = period == 0 ? 12 : period;

            // lnIndice follows the list order, so it is the row index that GetPropertiesBool
            // expects. Only a row whose _Periodo equals the fiscal year can stop the write-off,
            // and only when that row's flag for the computed column is already true.
            foreach (AmortizacionDetalle la in _PlanAmortizacionContable)
            {
                if (Convert.ToInt32(la._Periodo) == lnEjercicio &&
                    GetPropertiesBool(lnIndice, period, TablaAmortizacion.Contable))
                {
                    _Error_Message = "En esta fecha ya esta asentada la amortización.";
                    _Fecha_Baja_Amortizacion = null;
                    return false;
                }
                lnIndice++;
            }

            #region Búsqueda de las cuentas

            // This runs before any plan flag is touched, so a failure here leaves both plans
            // unchanged.
            if (!ObtenerCuentasAmortizacion())
            {
                this._Error_Message = "No se han definido las cuentas asociadas a la partida para poder realizar los asientos.";
                this._Fecha_Baja_Amortizacion = null;
                return false;
            }

            #endregion
            // The check only matters with a form. Without _LinkForm the write-off goes on
            // silently, and the later period checks in GenerarAsientoBaja skip the entries while
            // the plan flags are still marked.
            if (_Fecha_Baja_Amortizacion < _ld_periodoini ||
                _Fecha_Baja_Amortizacion > _ld_periodofin)
            {
                DialogResult loRespuesta = DialogResult.No;
                if (this._LinkForm)
                {
                    loRespuesta =
                        FUNCTIONS._MessageBox(
                        "La fecha de baja no corresponde al ejercicio actual, no se realizará ningún apunte contable de forma automática." +
                        Environment.NewLine +
                        "¿Desea dar de baja la partida igualmente?.",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2,
                        DialogResult.No,
                        true, "");
                }

                if (this._LinkForm && loRespuesta == DialogResult.No)
                {
                    _Fecha_Baja_Amortizacion = null;
                    // Reloads the item so the form shows the data without the write-off date that
                    // was just cleared.
                    this._Reload();
                    return false;
                }
            }

            // Uses the calendar year of the write-off date, not the fiscal year, so February gets
            // 29 days in leap years.
            lnDiasMes = DateTime.DaysInMonth(_Fecha_Baja_Amortizacion.Value.Year, lnMes);

            // The fraction of the month to depreciate. For example, day 15 of a 30-day month gives
            // 0.5, and the last day of the month gives exactly 1.
            if (_Fecha_Baja_Amortizacion.Value.Day == lnDiasMes)
            {
                lnPorcentaje = 1;
            }
            else
            {
                lnPorcentaje = Convert.ToDecimal(_Fecha_Baja_Amortizacion.Value.Day) / Convert.ToDecimal(lnDiasMes);
            }

            // Passes the calendar month. GenerarAsientoBaja converts it to a plan column again by
            // itself.
            return GenerarAsientoBaja(lnEjercicio, lnMes, lnPorcentaje);
        }


        #region Funciones Públicas

        /// <summary>
        /// Permite borrar la partida o no
        /// </summary>
        protected internal bool _Permite_Delete_Partida()
        {
            /*si la partida está dada de baja no se puede eliminar*/
            if (this._Fecha_Baja_Amortizacion != null)
            {

                // The message is only set when a form is linked, but false is returned either way.
                if (this._LinkForm)
                {
                    this._Error_Message = "No se puede borrar la partida de inventario debido a que está dada de baja.";
                }

                // An item with a write-off date can never be deleted, whatever its totals are.
                return false;
            }

            // Comprobación de que no tiene amortizaciones contabilizadas
            if (this._Total_Contable != decimal.Zero)
            {
                // Any non-zero accounting total blocks deletion, with or without a form.
                if (this._LinkForm)
                {
                    this._Error_Message = "No se puede eliminar una partida con amortizaciones contabilizadas.";
                }
                return false;
            }

            // This check never blocks deletion. It only warns, when a form is linked, that the
            // write-off entry stored in _Asi_Baja_Amortización stays in place.
            if (this._Total_Contable == decimal.Zero && this._Asentado == true && !String.IsNullOrWhiteSpace(this._Asi_Baja_Amortización) && this._LinkForm)
            {
                /*borrado de la partida, pero como tiene baja de amortización(asiento de cobro), no se borra este*/
                string lcNumero = Convert.ToString(new Asientos(this._Asi_Baja_Amortización)._Numero).Trim();
                // lcNumero is the _Numero of the Asientos object built from the stored write-off
                // entry key.
                this._Info_Message = "La partida seleccionada está contabilizada en el asiento " + lcNumero + "." +
                    Environment.NewLine + "Esta opción no borra automáticamente el asiento de cobro.";
            }
            
            // Reaching this line means deletion is allowed, even when _Info_Message was filled
            // just above. The caller decides whether to show it.
            return true;
        }

        /// <summary>
        /// Each plan cell is placed before, at or after the write-off column. Earlier unposted
        /// non-zero cells are depreciated in full, the write-off cell is depreciated by
        /// tnPorcentaje, and later cells are only flagged. Accounting cells are also queued as Tipo
        /// 1 (own entry) or Tipo 2 (linked to the write-off entry) and then posted. A later-year
        /// cell with no amount is left unflagged.
        /// </summary>
        private bool GenerarAsientoBaja(Int32 tnEjercicio, Int32 tnMes, decimal tnPorcentaje)
        {
            #region Variables
            decimal lnAmortizado = 0;
            Boolean llRealizado = false;
            decimal lnimporte = 0;
            // Working table holding the plan row index, period, column (0 for annual plans),
            // amount and Tipo of each accounting cell that needs an entry.
            DataTable loTableAsientos = new DataTable();
            #endregion
            // Same month-to-column mapping as in GenerarBajaAmortizacion. From here on tnMes is a
            // plan column, not a calendar month.
            Int32 x = Math.DivRem((tnMes - _nDesplazamientoInicial) + 12, 12, out int mes);
            tnMes = mes == 0 ? 12 : mes;

            #region Asientos Fiscales

            //Recorremos la tabla fiscal para inicializar los datos que s que definen en el pasado
            if (this._PlanAmortizacionFiscal != null)
            {
                // The fiscal plan gets no entries here. Only its flags and CuotaAmortizar calls
                // change.
                for (int i = 0; i < this._PlanAmortizacionFiscal.Count; i++)
                {
                    for (int j = 1; j <= 12; j++)
                    {
                        // Flag and amount are read before any change, so the branches below see
                        // the state the cell had on entry.
                        llRealizado = this.GetPropertiesBool(i, j, TablaAmortizacion.Fiscal);
                        lnimporte = this.GetPropertiesDecimal(i, j, TablaAmortizacion.Fiscal);
                        // _Periodo is compared as an integer. Every cell of an earlier year counts
                        // as before the write-off, whatever its column.
                        if ((Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) < tnEjercicio) ||
                            (Convert.ToInt32(this._PlanAmortizacionFiscal[i]._Periodo) == tnEjercicio &&
                            j < tnMes))
                        {
                            if (lnimporte != decimal.Zero)
                            {
                                // Cells already flagged are not passed to CuotaAmortizar again, so
                                // a second run does not depreciate them twice.
                                if (llRealizado == false)
                                {
                                    this.SetPropertiesBool(i, j, true, TablaAmortizacion.Fiscal);
                                    this.CuotaAmortizar(lnimporte, TablaAmortizacion.Fiscal);
                                }
                                lnAmortizado += lnimporte;
                            }
                        }
                        else if (Convert.ToInt32(_PlanAmortizacionFiscal[i]._Periodo) == tnEjercicio && j == tnMes)
                        {
                            if (llRealizado == false && lnimporte != decimal.Zero)
                            {
                                this.SetPropertiesBool(i, j, true, TablaAmortizacion.Fiscal);
                                // Prorates the write-off cell and rounds it with the amount mask.
                                // For example, 300 at 0.5 gives 150 before rounding.
                                lnimporte = this._oMascaraImporte.Redondeo(lnimporte * tnPorcentaje);
                                this.CuotaAmortizar(lnimporte, TablaAmortizacion.Fiscal);
                                lnAmortizado += lnimporte;
                            }
                        }
                        else if (llRealizado == false && lnimporte != decimal.Zero)
                        {
                            // Cells after the write-off column are flagged as done but not
                            // depreciated, so no later run will take them up.
                            SetPropertiesBool(i, j, true, TablaAmortizacion.Fiscal);
                        }
                    }
                    // Under an annual plan the column 0 flag of each row is also set, marking the
                    // whole year as processed.
                    if (this._Tipo_Amortizacion == (Int32)TipoAmortizacion.Anual)
                    {
                        SetPropertiesBool(i, 0, true, TablaAmortizacion.Fiscal);
                    }
                }
            }
            #endregion

            #region Asientos Contables
            if (this._PlanAmortizacionContable != null)
            {
                // Tipo 1 rows get their own depreciation entry below. Tipo 2 rows are only stamped
                // with the key of the final write-off entry.
                loTableAsientos.Columns.Add("Indice", typeof(Int32));
                loTableAsientos.Columns.Add("Periodo", typeof(string));
                loTableAsientos.Columns.Add("Mes", typeof(Int32));
                loTableAsientos.Columns.Add("Importe", typeof(decimal));
                loTableAsientos.Columns.Add("Tipo", typeof(Int32));
                for (int i = 0; i < this._PlanAmortizacionContable.Count; i++)
                {
                    // Reset for each row because, under an annual plan, lnAmortizado becomes the
                    // amount of that year's single row.
                    lnAmortizado = 0;
                    for (int j = 1; j <= 12; j++)
                    {
                        llRealizado = GetPropertiesBool(i, j, TablaAmortizacion.Contable);
                        lnimporte = GetPropertiesDecimal(i, j, TablaAmortizacion.Contable);
                        // Same three-way split as the fiscal loop, applied to the accounting plan.
                        if ((Convert.ToInt32(_PlanAmortizacionContable[i]._Periodo) < tnEjercicio) ||
                            (Convert.ToInt32(_PlanAmortizacionContable[i]._Periodo) == tnEjercicio &&
                            j < tnMes))
                        {
                            if (lnimporte != decimal.Zero)
                            {
                                if (llRealizado == false)
                                {
                                    this.SetPropertiesBool(i, j, true, TablaAmortizacion.Contable);
                                    this.CuotaAmortizar(lnimporte, TablaAmortizacion.Contable);

                                    // Only earlier months of the write-off year get their own
                                    // entry, and only under a monthly plan. Unposted cells of
                                    // earlier years are depreciated and counted but queue no row.
                                    if (Convert.ToInt32(_PlanAmortizacionContable[i]._Periodo) == tnEjercicio && j < tnMes && _Tipo_Amortizacion == (int)TipoAmortizacion.Mensual)
                                    {
                                        DataRow dr = loTableAsientos.NewRow();
                                        dr["Indice"] = i;
                                        dr["Periodo"] = _PlanAmortizacionContable[i]._Periodo;
                                        dr["Mes"] = j;
                                        dr["Importe"] = lnimporte;
                                        dr["Tipo"] = 1;
                                        loTableAsientos.Rows.Add(dr);
                                    }
                                }
                                lnAmortizado += lnimporte;
                            }
                        }
                        else if (Convert.ToInt32(this._PlanAmortizacionContable[i]._Periodo) == tnEjercicio && j == tnMes)
                        {
                            if (llRealizado == false && lnimporte != decimal.Zero)
                            {
                                this.SetPropertiesBool(i, j, true, TablaAmortizacion.Contable);
                                // The prorated and rounded amount is both depreciated and queued,
                                // so the entry matches what CuotaAmortizar received.
                                lnimporte = this._oMascaraImporte.Redondeo(lnimporte * tnPorcentaje);
                                this.CuotaAmortizar(lnimporte, TablaAmortizacion.Contable);
                                lnAmortizado += lnimporte;
                                if (_Tipo_Amortizacion == (int)TipoAmortizacion.Mensual)
                                {
                                    DataRow dr = loTableAsientos.NewRow();
                                    dr["Indice"] = i;
                                    dr["Periodo"] = _PlanAmortizacionContable[i]._Periodo;
                                    dr["Mes"] = j;
                                    dr["Importe"] = lnimporte;
                                    dr["Tipo"] = 1;
                                    loTableAsientos.Rows.Add(dr);
                                }
                            }
                        }
                        else if (llRealizado == false && lnimporte != decimal.Zero)
                        {
                            SetPropertiesBool(i, j, true, TablaAmortizacion.Contable);
                            // Later months are not depreciated, but under a monthly plan they are
                            // recorded as Tipo 2 so they point at the write-off entry.
                            if (_Tipo_Amortizacion == (int)TipoAmortizacion.Mensual)
                            {
                                DataRow dr = loTableAsientos.NewRow();
                                dr["Indice"] = i;
                                dr["Periodo"] = _PlanAmortizacionContable[i]._Periodo;
                                dr["Mes"] = j;
                                dr["Importe"] = lnimporte;
                                dr["Tipo"] = 2;
                                loTableAsientos.Rows.Add(dr);
                            }
                        }
                    }
                    // An annual plan posts one row per year in column 0. The current year becomes
                    // Tipo 1, and later years become Tipo 2.
                    if (_Tipo_Amortizacion == (int)TipoAmortizacion.Anual)
                    {
                        SetPropertiesBool(i, 0, true, TablaAmortizacion.Contable);
                        if (Convert.ToInt32(_PlanAmortizacionContable[i]._Periodo) == tnEjercicio)
                        {
                            DataRow dr = loTableAsientos.NewRow();
                            dr["Indice"] = i;
                            dr["Periodo"] = _PlanAmortizacionContable[i]._Periodo;
                            dr["Mes"] = 0;
                            // For the write-off year the annual amount is the row's sum of earlier
                            // cells plus the prorated one. For example, three cells of 100 and a
                            // half cell of 100 give 350.
                            dr["Importe"] = lnAmortizado;
                            dr["Tipo"] = 1;
                            loTableAsientos.Rows.Add(dr);
                        }
                        else if (Convert.ToInt32(_PlanAmortizacionContable[i]._Periodo) >= tnEjercicio)
                        {
                            DataRow dr = loTableAsientos.NewRow();
                            dr["Indice"] = i;
                            dr["Periodo"] = _PlanAmortizacionContable[i]._Periodo;
                            dr["Mes"] = 0;
                            dr["Importe"] = lnAmortizado;
                            dr["Tipo"] = 2;
                            loTableAsientos.Rows.Add(dr);
                        }
                    }
                }
                // When nothing was queued and the fiscal year equals _lcAny, a placeholder Tipo 2
                // row with Indice -1 is added. It lets the block below run and post the write-off
                // entry. The -1 keeps it out of the final stamping.
                if (loTableAsientos.Rows.Count == 0 && tnEjercicio == Convert.ToInt16(this._lcAny))
                {
                    DataRow dr = loTableAsientos.NewRow();
                    dr["Indice"] = -1;
                    dr["Periodo"] = tnEjercicio;
                    dr["Mes"] = 0;
                    dr["Importe"] = decimal.Zero;
                    dr["Tipo"] = 2;
                    loTableAsientos.Rows.Add(dr);
                }
            }
            #endregion
            #region Generar Asientos
            // dt holds the item's secondary analytic rows. It stays empty unless
            // analiticasPorPartida fills it, and it is reused for every entry built below.
            DataTable dt = new DataTable();
            if (loTableAsientos.Rows.Count > 0)
            {
                int x1 = 0, lnmes = 0, y = 0, lnejercicio = 0, lnIndiceSecundarias = 0;
                DateTime ldFecha;

                #region Buscamos las cuentas distinto de 0
                //Buscamos las cuentas
                if (!ObtenerCuentasAmortizacion())
                {
                    this._Error_Message = "No se han definido las cuentas asociadas a la partida para poder realizar los asientos.";
                    return false;
                }
                #endregion

                foreach (DataRow dr in loTableAsientos.Rows)
                {
                    // Only Tipo 1 rows produce depreciation entries in this loop. Tipo 2 rows wait
                    // for the write-off entry.
                    if (Convert.ToInt32(dr["Tipo"]) == 1) //Tipo 1 es por mes, si es distinto, es por periodo
                    {
                        // Reverses the earlier mapping from plan column back to calendar month.
                        // For example, column 11 with an offset of 3 gives 14 rem 12 = 2. Column 0
                        // (annual) with an offset of 0 gives 0, which becomes 12.
                        Math.DivRem(Convert.ToInt32(dr["Mes"]) + this._nDesplazamientoInicial, 12, out int d);

                        lnmes = d == 0 ? 12 : d;
                        lnejercicio = Convert.ToInt32(dr["Periodo"]);
                        // Turns the fiscal year back into a calendar year. With a period starting
                        // in July, Periodo 2023 and month 3 give March 2024.
                        lnejercicio = lnmes < _ld_periodoini.Month ? lnejercicio + 1 : lnejercicio;
                        // Each depreciation entry is dated on the last day of its month.
                        x1 = DateTime.DaysInMonth(lnejercicio, lnmes);
                        try
                        {
                            // The date is built as a dd/MM/yyyy string and parsed with the
                            // invariant culture. If parsing fails, today's date is used instead.
                            ldFecha = DateTime.ParseExact(x1.ToString().PadLeft(2, '0') + "/" + lnmes.ToString().PadLeft(2, '0') + "/" + lnejercicio.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        catch (Exception)
                        {
                            ldFecha = DateTime.Today;
                        }

                        //si la fecha est[a superior a la de baja se cambia a la fecha de baja
                        if (ldFecha > _Fecha_Baja_Amortizacion)
                        {
                            // For example, a 31 March month end with a 15 March write-off dates
                            // the entry 15 March.
                            ldFecha = (DateTime)_Fecha_Baja_Amortizacion;
                        }

                        // An entry dated outside the current period is skipped silently, but its
                        // plan cell stays flagged from the loops above.
                        if (ldFecha >= _ld_periodoini && ldFecha <= _ld_periodofin)
                        {
                            // Two-line entry with the same amount on both sides: debit to the
                            // depreciation expense account and credit to accumulated depreciation.
                            Asientos oAsientos = new Asientos { _Fecha = ldFecha };
                            AsientosLinea loLinea1 = new AsientosLinea(oAsientos);
                            AsientosLinea loLinea2 = new AsientosLinea(oAsientos);

                            List<string> lstPlanesCostes = new List<string>();
                            List<string> lstPlanesBajaCuenta = new List<string>();
                            // Plans come from the item when analiticasPorPartida is set and the
                            // item has any. Otherwise each line uses the analytic plans of its own
                            // account.
                            if (trabajaConPlanesAnaliticos)
                            {
                                if (analiticasPorPartida)
                                {
                                    lstPlanesCostes = _Lista_Planes();
                                    lstPlanesBajaCuenta = _Lista_Planes();

                                    dt = _SecundariasPartidaLinea();
                                }

                                if (lstPlanesCostes.Count() == 0)
                                {
                                    lstPlanesCostes = CONTABILIDAD._CuentaContable_ListaPlanes(this._CuentaDotacionAmortizacion);
                                    lstPlanesBajaCuenta = CONTABILIDAD._CuentaContable_ListaPlanes(this._CuentaAmortizacionAcumulada);
                                }
                            }
                            //gasto y comienzo del asiento de cargo
                            loLinea1._Linea = 1;
                            // The amount is set before the analytic loop because
                            // _RepartirImporteSecundarias splits the line amount across the
                            // secondary rows.
                            loLinea1._Cuenta = this._CuentaDotacionAmortizacion;
                            loLinea1._Definicion = "Amortización Cuenta " + this._Cuenta + " Referencia " + this._Referencia;
                            loLinea1._DebeDiv = Convert.ToDecimal(dr["Importe"]);
                            loLinea1._HaberDiv = 0;
                            if (trabajaConPlanesAnaliticos)
                            {
                                lnIndiceSecundarias = 0;
                                // The first plan goes to _PlanContable1. Every later plan
                                // overwrites _PlanContable2, so with three or more plans the last
                                // one stays.
                                foreach (String lcPlan in lstPlanesCostes)
                                {
                                    lnIndiceSecundarias++;
                                    if (lnIndiceSecundarias == 1)
                                    {
                                        loLinea1._PlanContable1 = lcPlan;
                                    }
                                    else
                                    {
                                        loLinea1._PlanContable2 = lcPlan;
                                    }
                                    if (analiticasPorPartida)
                                    {
                                        if (dt.Rows.Count > 0)
                                        {
                                            BindingList<IAsientosDatosSecundarias> llDatosSec = new BindingList<IAsientosDatosSecundarias>();

                                            // Takes the secondary rows whose plancont column
                                            // equals the plan. The plan key is then removed and
                                            // added again, so the new list replaces any earlier
                                            // one.
                                            foreach (var lrSecundaria in dt.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlan).ToList())
                                            {
                                                AsientosDatosSecundarias loAsientoSecundaria = new AsientosDatosSecundarias(loLinea1, lrSecundaria);
                                                llDatosSec.Add(loAsientoSecundaria);
                                            }
                                            loLinea1._DatosNivelesAnaliticos.Remove(lcPlan);
                                            loLinea1._DatosNivelesAnaliticos.Add(lcPlan, llDatosSec);
                                            loLinea1._RepartirImporteSecundarias(lcPlan);
                                        }
                                    }
                                }
                            }
                            oAsientos._AddLinea(loLinea1);

                            //Abono y comienzo del asiento de abono
                            loLinea2._Linea = 2;
                            loLinea2._Cuenta = this._CuentaAmortizacionAcumulada;
                            loLinea2._Definicion = "Amortización Cuenta " + this._Cuenta + " Referencia " + this._Referencia;
                            loLinea2._DebeDiv = 0;
                            loLinea2._HaberDiv = Convert.ToDecimal(dr["Importe"]);


                            if (trabajaConPlanesAnaliticos)
                            {
                                lnIndiceSecundarias = 0;
                                foreach (String lcPlan in lstPlanesBajaCuenta)
                                {
                                    lnIndiceSecundarias++;
                                    if (lnIndiceSecundarias == 1)
                                    {
                                        loLinea2._PlanContable1 = lcPlan;
                                    }
                                    else
                                    {
                                        loLinea2._PlanContable2 = lcPlan;
                                    }
                                    if (analiticasPorPartida)
                                    {
                                        if (dt.Rows.Count > 0)
                                        {
                                            BindingList<IAsientosDatosSecundarias> llDatosSec = new BindingList<IAsientosDatosSecundarias>();

                                            foreach (var lrSecundaria in dt.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlan).ToList())
                                            {
                                                AsientosDatosSecundarias loAsientoSecundaria = new AsientosDatosSecundarias(loLinea2, lrSecundaria);
                                                llDatosSec.Add(loAsientoSecundaria);
                                            }
                                            loLinea2._DatosNivelesAnaliticos.Remove(lcPlan);
                                            loLinea2._DatosNivelesAnaliticos.Add(lcPlan, llDatosSec);
                                            loLinea2._RepartirImporteSecundarias(lcPlan);
                                        }
                                    }
                                }
                            }
                            oAsientos._AddLinea(loLinea2);

                            // A save failure is reported through _Mensaje_Error, which is copied
                            // and then cleared. Entries saved in earlier passes of this loop stay
                            // saved.
                            oAsientos._Save();

                            if (!String.IsNullOrWhiteSpace(oAsientos._Mensaje_Error))
                            {
                                this._Error_Message = oAsientos._Mensaje_Error;
                                oAsientos._Mensaje_Error = "";
                                return false;
                            }

                            //Generar el EOS
                            oAsientos._GenerarEOS(this._ClaveIdBien);
                            // Stores the key of the new entry in the plan cell at (Indice, Mes),
                            // which links the cell to its posting.
                            if (oAsientos._Lineas.Count > 0)
                                this.SetPropertiesString(Convert.ToInt32(dr["Indice"]), Convert.ToInt32(dr["Mes"]), oAsientos._Lineas[0]._Asi, TablaAmortizacion.Contable);
                        }
                    }
                }
                // The write-off entry is only posted when its own date falls in the current
                // period.
                if (_Fecha_Baja_Amortizacion.Value >= _ld_periodoini && _Fecha_Baja_Amortizacion <= _ld_periodofin)
                {
                    Asientos oAsientos = new Asientos { _Fecha = (DateTime)_Fecha_Baja_Amortizacion };
                    List<string> lstPlanesBaja = new List<string>();
                    List<string> lstPlanesBajaCuenta = new List<string>();
                    List<string> lstPlanesModCuenta = new List<string>();
                    // lstPlanesModCuenta is always filled from _Lista_Planes. Only the accumulated
                    // depreciation and loss lines fall back to their accounts' plans when the item
                    // has none.
                    if (trabajaConPlanesAnaliticos)
                    {
                        if (analiticasPorPartida)
                        {
                            lstPlanesBaja = _Lista_Planes();
                            lstPlanesBajaCuenta = _Lista_Planes();
                            lstPlanesModCuenta = _Lista_Planes();
                            dt = _SecundariasPartidaLinea();
                        }

                        if (lstPlanesBaja.Count() == 0)
                        {
                            lstPlanesBajaCuenta = CONTABILIDAD._CuentaContable_ListaPlanes(this._CuentaAmortizacionAcumulada);
                            lstPlanesBaja = CONTABILIDAD._CuentaContable_ListaPlanes(this._CuentaPerdidaInmovilizado);
                            lstPlanesModCuenta = _Lista_Planes();
                        }

                    }
                    // Three-line entry: debit accumulated depreciation by _Total_Contable, debit
                    // the loss account by _Pendiente_Contable, and credit the asset account by
                    // _Importe. The two debits must add up to _Importe for the entry to balance.
                    AsientosLinea loLinea1 = new AsientosLinea(oAsientos);
                    AsientosLinea loLinea2 = new AsientosLinea(oAsientos);
                    AsientosLinea loLinea3 = new AsientosLinea(oAsientos);

                    //Amortización acumulada y comienzo del asiento de cargo
                    loLinea1._Linea = 1;
                    loLinea1._Cuenta = this._CuentaAmortizacionAcumulada;
                    loLinea1._Definicion = "Baja inmovilizado " + this._Cuenta + " Referencia " + this._Referencia;
                    loLinea1._DebeDiv = (decimal)this._Total_Contable;
                    loLinea1._HaberDiv = 0;
                    if (trabajaConPlanesAnaliticos)
                    {
                        lnIndiceSecundarias = 0;
                        foreach (String lcPlan in lstPlanesBajaCuenta)
                        {
                            lnIndiceSecundarias++;
                            if (lnIndiceSecundarias == 1)
                            {
                                loLinea1._PlanContable1 = lcPlan;
                            }
                            else
                            {
                                loLinea1._PlanContable2 = lcPlan;
                            }
                            if (analiticasPorPartida)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    BindingList<IAsientosDatosSecundarias> llDatosSec = new BindingList<IAsientosDatosSecundarias>();

                                    foreach (var lrSecundaria in dt.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlan).ToList())
                                    {
                                        AsientosDatosSecundarias loAsientoSecundaria = new AsientosDatosSecundarias(loLinea1, lrSecundaria);
                                        llDatosSec.Add(loAsientoSecundaria);
                                    }
                                    loLinea1._DatosNivelesAnaliticos.Remove(lcPlan);
                                    loLinea1._DatosNivelesAnaliticos.Add(lcPlan, llDatosSec);
                                    loLinea1._RepartirImporteSecundarias(lcPlan);
                                }
                            }
                        }
                    }
                    oAsientos._AddLinea(loLinea1);

                    //Pérdida por inmovilizado valor contable pendiente

                    loLinea2._Linea = 2;
                    loLinea2._Cuenta = this._CuentaPerdidaInmovilizado;
                    loLinea2._Definicion = "Baja inmovilizado " + this._Cuenta + " Referencia " + this._Referencia;
                    loLinea2._DebeDiv = (decimal)this._Pendiente_Contable;
                    loLinea2._HaberDiv = 0;
                    if (trabajaConPlanesAnaliticos)
                    {
                        lnIndiceSecundarias = 0;
                        foreach (String lcPlan in lstPlanesBaja)
                        {
                            lnIndiceSecundarias++;
                            if (lnIndiceSecundarias == 1)
                            {
                                loLinea2._PlanContable1 = lcPlan;
                            }
                            else
                            {
                                loLinea2._PlanContable2 = lcPlan;
                            }
                            if (analiticasPorPartida)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    BindingList<IAsientosDatosSecundarias> llDatosSec = new BindingList<IAsientosDatosSecundarias>();

                                    foreach (var lrSecundaria in dt.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlan).ToList())
                                    {
                                        AsientosDatosSecundarias loAsientoSecundaria = new AsientosDatosSecundarias(loLinea2, lrSecundaria);
                                        llDatosSec.Add(loAsientoSecundaria);
                                    }
                                    loLinea2._DatosNivelesAnaliticos.Remove(lcPlan);
                                    loLinea2._DatosNivelesAnaliticos.Add(lcPlan, llDatosSec);
                                    loLinea2._RepartirImporteSecundarias(lcPlan);
                                }
                            }
                        }
                    }
                    oAsientos._AddLinea(loLinea2);

                    //Anular la partida y comienzo del asiento de abono
                    loLinea3._Linea = 3;
                    loLinea3._Cuenta = this._Cuenta;
                    loLinea3._Definicion = "Baja inmovilizado " + this._Cuenta + " Referencia " + this._Referencia;
                    loLinea3._DebeDiv = 0;
                    loLinea3._HaberDiv = (decimal)this._Importe;
                    if (trabajaConPlanesAnaliticos)
                    {
                        lnIndiceSecundarias = 0;
                        foreach (String lcPlan in lstPlanesModCuenta)
                        {
                            lnIndiceSecundarias++;
                            if (lnIndiceSecundarias == 1)
                            {
                                loLinea3._PlanContable1 = lcPlan;
                            }
                            else
                            {
                                loLinea3._PlanContable2 = lcPlan;
                            }
                            if (analiticasPorPartida)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    BindingList<IAsientosDatosSecundarias> llDatosSec = new BindingList<IAsientosDatosSecundarias>();

                                    foreach (var lrSecundaria in dt.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlan).ToList())
                                    {
                                        AsientosDatosSecundarias loAsientoSecundaria = new AsientosDatosSecundarias(loLinea3, lrSecundaria);
                                        llDatosSec.Add(loAsientoSecundaria);
                                    }
                                    loLinea3._DatosNivelesAnaliticos.Remove(lcPlan);
                                    loLinea3._DatosNivelesAnaliticos.Add(lcPlan, llDatosSec);
                                    loLinea3._RepartirImporteSecundarias(lcPlan);
                                }
                            }
                        }
                        // Only the asset line also gets its secondary data from
                        // CargarSecundariasLineaAsiento, once for each plan in the list.
                        PlanesAnaliticosPartidaLineaAsiento(loLinea3, lstPlanesModCuenta);
                    }
                    oAsientos._AddLinea(loLinea3);

                    // The same error handling applies as for the depreciation entries. A failure
                    // here leaves the already saved depreciation entries in place.
                    oAsientos._Save();

                    if (!String.IsNullOrWhiteSpace(oAsientos._Mensaje_Error))
                    {
                        this._Error_Message = oAsientos._Mensaje_Error;
                        oAsientos._Mensaje_Error = "";
                        return false;
                    }

                    //Generar el EOS
                    oAsientos._GenerarEOS(this._ClaveIdBien);
                    if (oAsientos._Lineas.Count > 0)
                    {
                        // The first line's key becomes the item's write-off entry. Every real Tipo
                        // 2 cell points to it, and the placeholder row with Indice -1 is skipped.
                        this._Asi_Baja_Amortización = oAsientos._Lineas[0]._Asi;
                        foreach (DataRow dr2 in loTableAsientos.Rows)
                        {
                            if (Convert.ToInt32(dr2["Tipo"]) == 2 && Convert.ToInt32(dr2["Indice"]) >= 0)
                            {
                                this.SetPropertiesString(Convert.ToInt32(dr2["Indice"]), Convert.ToInt32(dr2["Mes"]), this._Asi_Baja_Amortización, TablaAmortizacion.Contable);
                            }
                        }
                    }
                }
            }
            #endregion
            // The prorata adjustment prompt only appears with a form and a delivery date, and it
            // defaults to No. The method returns true whatever the answer is.
            if (this._LinkForm)
            {
                if (_Fecha_Entrega_Bien.HasValue && FUNCTIONS._MessageBox("Aviso para realizar la regularización." + Environment.NewLine + "¿Desea realizar el asiento por la regularización de prorrata del bien de inversión ? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, "") == DialogResult.Yes)
                    new brinoria.contabilidad.frmAsientoRegularizacionProrrata()._ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Passes each plan name as both the plan and the second argument of
        /// CargarSecundariasLineaAsiento.
        /// </summary>
        private void PlanesAnaliticosPartidaLineaAsiento(AsientosLinea toLineaBajaCuenta, List<string> lstPlanesBajaCuenta)
        {
            foreach (var lcPlan in lstPlanesBajaCuenta)
            {
                CargarSecundariasLineaAsiento(toLineaBajaCuenta, lcPlan, lcPlan);
            }
        }

        /// <summary>
        /// Unless tlBorrar is true, nothing is deleted when the global wl_secundar is off, the line
        /// is not secondary, it has no entry key, or the plan is blank. All shown paths return
        /// true.
        /// </summary>
        private bool DeleteAsientosSecundarias(AsientosLinea toLineaAsiento, string tcPlanContable, bool tlBorrar = false)
        {
            if (tlBorrar is false)
            {
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !toLineaAsiento._Secundaria || string.IsNullOrWhiteSpace(toLineaAsiento._Asi) || string.IsNullOrWhiteSpace(tcPlanContable))
                {
                    return true;
                }
            }

            if (toLineaAsiento._DatosNivelesAnaliticos.ContainsKey(tcPlanContable))
            {
                if (toLineaAsiento._DatosNivelesAnaliticos[tcPlanContable].Count > 0)
                {
                    // Each pass deletes the first item. The loop ends when the list is empty or a
                    // delete returns false, and the list is cleared and the plan key removed in
                    // either case.
                    while (toLineaAsiento._DatosNivelesAnaliticos[tcPlanContable].Count > 0)
                    {
                        if (!toLineaAsiento._DatosNivelesAnaliticos[tcPlanContable][0]._Delete(true))
                            break;
                    }
                    toLineaAsiento._DatosNivelesAnaliticos[tcPlanContable].Clear();
                }
                toLineaAsiento._DatosNivelesAnaliticos.Remove(tcPlanContable);
            }

            return true;
        }
        #endregion
    }
}
