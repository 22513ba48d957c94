/*
 * Edits the fiscal and book amortization plans of a Partidas record and checks its inventory
 * analytic lines. A new annual fiscal amount is first checked against posted periods, then spread
 * over the months with a rule for the first period, one for the last period and one for any period
 * in between. Monthly and annual fields of a plan row are read and written by reflection, using
 * names built from a month number, where month 0 selects the annual field. The amortized and
 * pending totals move in pairs through CuotaAmortizar and CuotaDesmortizar. Account changes and
 * existence checks split a key string into account and reference, and the analytic checks and the
 * import work on _PartidasInventarioPlanes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using gardenix.amortiza.Negocio.Clases;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Returns true when the fiscal plan is empty, in which case nothing is done, and also
        /// after a successful redistribution. It returns false when the change is refused. On
        /// refusal, _ImporteAnual of the period is rebuilt as the sum of its twelve monthly
        /// amounts, so the rejected annual amount is undone. _Error_Message is cleared first, so a
        /// leftover message from an earlier call cannot block this one.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ModificarTablaFiscal(int tnPeriodo, decimal tnCuotaAnual)
        {
            if (_PlanAmortizacionFiscal.Count > 0)
            {
                base._Error_Message = string.Empty;
                if (!SePuedeModificar(tnPeriodo, TablaAmortizacion.Fiscal, (TipoAmortizacion)_Tipo_Amortizacion))
                {
                    base._Error_Message = "No se permite modificar el importe de un periodo amortizado. Revise la tabla fiscal.";
                }
                // A zero amount is refused only for the last period, and only when every earlier
                // period is posted. For _Tipo_Amortizacion 2 a period counts as posted by
                // _AsentadoAnual; otherwise all twelve monthly flags must be set. Example: with 5
                // periods, tnPeriodo 4 and amount 0, the call fails if periods 0 to 3 are all
                // posted.
                if (string.IsNullOrWhiteSpace(base._Error_Message) && tnCuotaAnual == decimal.Zero && tnPeriodo == _PlanAmortizacionFiscal.Count - 1)
                {
                    bool todosAsentados = ((_Tipo_Amortizacion != 2) ? Enumerable.All(Enumerable.Take(_PlanAmortizacionFiscal, _PlanAmortizacionFiscal.Count - 1), (AmortizacionDetalle p) => p._AsentadoMes01 && p._AsentadoMes02 && p._AsentadoMes03 && p._AsentadoMes04 && p._AsentadoMes05 && p._AsentadoMes06 && p._AsentadoMes07 && p._AsentadoMes08 && p._AsentadoMes09 && p._AsentadoMes10 && p._AsentadoMes11 && p._AsentadoMes12) : Enumerable.All(Enumerable.Take(_PlanAmortizacionFiscal, _PlanAmortizacionFiscal.Count - 1), (AmortizacionDetalle p) => p._AsentadoAnual));
                    if (todosAsentados)
                    {
                        base._Error_Message = "No se permite dejar el periodo sin importe. Revise la tabla fiscal.";
                    }
                }
                if (!string.IsNullOrWhiteSpace(base._Error_Message))
                {
                    _PlanAmortizacionFiscal[tnPeriodo]._ImporteAnual = _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes01 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes02 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes03 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes04 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes05 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes06 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes07 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes08 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes09 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes10 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes11 + _PlanAmortizacionFiscal[tnPeriodo]._ImporteMes12;
                    return false;
                }
                // Period 0 goes to the start-date rule even when it is also the last period, so a
                // one-period plan never uses the end-date rule.
                if (tnPeriodo == 0)
                {
                    RepartirPeriodoInicial(tnPeriodo, tnCuotaAnual, TablaAmortizacion.Fiscal);
                }
                else if (tnPeriodo == _PlanAmortizacionFiscal.Count - 1)
                {
                    RepartirPeriodoFinal(tnPeriodo, tnCuotaAnual, TablaAmortizacion.Fiscal);
                }
                else
                {
                    RepartirPeriodoIntermedio(tnPeriodo, tnCuotaAnual, TablaAmortizacion.Fiscal);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the property name from the month padded to two digits, so month 3 becomes
        /// "_ImporteMes03". If no property has that name, nothing is written. Any table value other
        /// than Fiscal writes to the book plan.
        /// </summary>
        private void SetPropertiesDecimal(int tnPeriodo, int tnMes, decimal tnValue, TablaAmortizacion tablaAmortizacion)
        {
            PropertyInfo propertyInfo = ((tablaAmortizacion != TablaAmortizacion.Fiscal) ? _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0')));
            if (propertyInfo != null)
            {
                if (tablaAmortizacion == TablaAmortizacion.Fiscal)
                {
                    propertyInfo.SetValue(_PlanAmortizacionFiscal[tnPeriodo], tnValue, null);
                }
                else
                {
                    propertyInfo.SetValue(_PlanAmortizacionContable[tnPeriodo], tnValue, null);
                }
            }
        }

        /// <summary>
        /// Month 0 selects _AsiAnual and months 1 to 12 select _AsiMesNN. When no property matches
        /// the name, the value is ignored.
        /// </summary>
        protected internal void SetPropertiesString(int tnPeriodo, int tnMes, string tnValue, TablaAmortizacion tablaAmortizacion)
        {
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsiMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsiAnual"));
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(_PlanAmortizacionFiscal[tnPeriodo], tnValue, null);
                }
            }
            else
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsiMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsiAnual"));
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(_PlanAmortizacionContable[tnPeriodo], tnValue, null);
                }
            }
        }

        /// <summary>
        /// Month 0 reads _ImporteAnual. If no property matches the built name, the method returns
        /// 0, so callers cannot tell a missing field from a zero amount.
        /// </summary>
        protected internal decimal GetPropertiesDecimal(int tnPeriodo, int tnMes, TablaAmortizacion tablaAmortizacion)
        {
            decimal result = default(decimal);
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_ImporteAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToDecimal(propertyInfo.GetValue(_PlanAmortizacionFiscal[tnPeriodo], null));
                }
            }
            else
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_ImporteMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_ImporteAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToDecimal(propertyInfo.GetValue(_PlanAmortizacionContable[tnPeriodo], null));
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup as GetPropertiesDecimal, but for the _Asi fields. It returns an empty string
        /// when no property matches.
        /// </summary>
        protected internal string GetPropertiesString(int tnPeriodo, int tnMes, TablaAmortizacion tablaAmortizacion)
        {
            string result = string.Empty;
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsiMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsiAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToString(propertyInfo.GetValue(_PlanAmortizacionFiscal[tnPeriodo], null));
                }
            }
            else
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsiMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsiAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToString(propertyInfo.GetValue(_PlanAmortizacionContable[tnPeriodo], null));
                }
            }
            return result;
        }

        /// <summary>
        /// Moves an amount from the amortized total back to the pending amount of the chosen table.
        /// It is the exact inverse of CuotaAmortizar, so calling both with the same amount leaves
        /// both totals as they were.
        /// </summary>
        protected internal void CuotaDesmortizar(decimal tnImporte, TablaAmortizacion tablaAmortizacion)
        {
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                _Total_Fiscal -= tnImporte;
                _Pendiente_Fiscal += tnImporte;
            }
            else
            {
                _Total_Contable -= tnImporte;
                _Pendiente_Contable += tnImporte;
            }
        }

        /// <summary>
        /// Adds the amount to the amortized total and takes the same amount off the pending total,
        /// so their sum stays the same.
        /// </summary>
        protected internal void CuotaAmortizar(decimal tnImporte, TablaAmortizacion tablaAmortizacion)
        {
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                _Total_Fiscal += tnImporte;
                _Pendiente_Fiscal -= tnImporte;
            }
            else
            {
                _Total_Contable += tnImporte;
                _Pendiente_Contable -= tnImporte;
            }
        }

        /// <summary>
        /// Makes two _partidasDA.SQLValor lookups for tax type _Tipo_IVA. DEDUCE is returned
        /// through tlDeducible and IVA is used as a percentage. Example: a base of 200 with an IVA
        /// value of 21 gives 200 × 0.21 = 42.00, rounded to 2 decimals by FUNCTIONS._Round.
        /// </summary>
        protected internal decimal CalcularCuotaSegunBaseImponible(decimal tnBaseImponible, ref bool tlDeducible)
        {
            decimal cuota = decimal.Zero;
            tlDeducible = Convert.ToBoolean(_partidasDA.SQLValor("TIPO_IVA", "CODIGO", _Tipo_IVA, "DEDUCE", "GESTION"));
            return cuota + FUNCTIONS._Round(tnBaseImponible * (Convert.ToDecimal(_partidasDA.SQLValor("TIPO_IVA", "CODIGO", _Tipo_IVA, "IVA", "GESTION")) / 100m), 2);
        }

        /// <summary>
        /// Month 0 reads _AsentadoAnual and months 1 to 12 read _AsentadoMesNN. It returns false
        /// when no property matches.
        /// </summary>
        protected internal bool GetPropertiesBool(int tnPeriodo, int tnMes, TablaAmortizacion tablaAmortizacion)
        {
            bool result = false;
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsentadoAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToBoolean(propertyInfo.GetValue(_PlanAmortizacionFiscal[tnPeriodo], null));
                }
            }
            else
            {
                PropertyInfo propertyInfo = ((tnMes != 0) ? _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0')) : _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsentadoAnual"));
                if (propertyInfo != null)
                {
                    result = Convert.ToBoolean(propertyInfo.GetValue(_PlanAmortizacionContable[tnPeriodo], null));
                }
            }
            return result;
        }

        /// <summary>
        /// Month 0 sets all twelve monthly flags and then _AsentadoAnual to the same value. A
        /// single month sets only that month's flag and leaves the annual flag as it was.
        /// </summary>
        protected internal void SetPropertiesBool(int tnPeriodo, int tnMes, bool tnValue, TablaAmortizacion tablaAmortizacion)
        {
            if (tablaAmortizacion == TablaAmortizacion.Fiscal)
            {
                PropertyInfo propertyInfo;
                if (tnMes == 0)
                {
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes01 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes02 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes03 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes04 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes05 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes06 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes07 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes08 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes09 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes10 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes11 = tnValue;
                    _PlanAmortizacionFiscal[tnPeriodo]._AsentadoMes12 = tnValue;
                    propertyInfo = _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsentadoAnual");
                }
                else
                {
                    propertyInfo = _PlanAmortizacionFiscal[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0'));
                }
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(_PlanAmortizacionFiscal[tnPeriodo], tnValue, null);
                }
            }
            else
            {
                PropertyInfo propertyInfo;
                if (tnMes == 0)
                {
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes01 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes02 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes03 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes04 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes05 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes06 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes07 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes08 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes09 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes10 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes11 = tnValue;
                    _PlanAmortizacionContable[tnPeriodo]._AsentadoMes12 = tnValue;
                    propertyInfo = _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsentadoAnual");
                }
                else
                {
                    propertyInfo = _PlanAmortizacionContable[tnPeriodo].GetType().GetProperty("_AsentadoMes" + tnMes.ToString().PadLeft(2, '0'));
                }
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(_PlanAmortizacionContable[tnPeriodo], tnValue, null);
                }
            }
        }

        private void RepartirPeriodoIntermedio(int tnPeriodo, decimal tnCuotaAnual, TablaAmortizacion tablaAmortizacion)
        {
            // The same rounded monthly amount goes to months 1 to 11, and month 12 gets whatever
            // remains, so the twelve months add up to exactly tnCuotaAnual. Example: for 1000, if
            // Redondeo gives 83.33, months 1 to 11 hold 916.63 and month 12 gets 83.37.
            decimal cuotaMensual = _oMascaraImporte.Redondeo(tnCuotaAnual / 12m);
            decimal acumulado = default;
            for (int i = 1; i <= 12; i++)
            {
                if (i == 12)
                {
                    SetPropertiesDecimal(tnPeriodo, i, tnCuotaAnual - acumulado, tablaAmortizacion);
                }
                else
                {
                    SetPropertiesDecimal(tnPeriodo, i, cuotaMensual, tablaAmortizacion);
                    acumulado += cuotaMensual;
                }
            }
        }

        /// <summary>
        /// Scans from month 12 down to find the last month that still has a nonzero amount in the
        /// current plan; that month is taken as the final month. If the end date is the last day of
        /// its month, the amount is split evenly over months 1 to that month. Otherwise the final
        /// month counts only as the fraction of days up to and including the end day. Example:
        /// ending on day 15 of a 30-day month with month 4 found, the divisor is 3 + 0.5 = 3.5.
        /// </summary>
        private void RepartirPeriodoFinal(int tnPeriodo, decimal tnCuotaAnual, TablaAmortizacion tablaAmortizacion)
        {
            int diaFinal = _Fecha_Final_Amortizacion.Day;
            int diasMes = DateTime.DaysInMonth(_Fecha_Final_Amortizacion.Year, _Fecha_Final_Amortizacion.Month);
            int ultimoMes = 0;
            decimal cuotaMensual = default;
            decimal acumulado = default;
            decimal fraccionMes = default;
            for (int mes = 12; mes >= 1; mes--)
            {
                // The check reads the amounts before they are overwritten, so the months that are
                // already nonzero decide the length of the split. If every month is zero,
                // ultimoMes stays 0 and nothing is written.
                if (GetPropertiesDecimal(tnPeriodo, mes, tablaAmortizacion) != decimal.Zero)
                {
                    if (diaFinal == diasMes)
                    {
                        cuotaMensual = _oMascaraImporte.Redondeo(tnCuotaAnual / mes);
                    }
                    else
                    {
                        fraccionMes = diaFinal / (decimal)diasMes;
                        cuotaMensual = _oMascaraImporte.Redondeo(tnCuotaAnual / ((decimal)(mes - 1) + fraccionMes));
                    }
                    ultimoMes = mes;
                    break;
                }
            }
            // Months after ultimoMes are not touched. The final month takes the remainder, so
            // months 1 to ultimoMes add up to exactly tnCuotaAnual; with 1000 and a divisor of
            // 3.5, months 1 to 3 get the rounded 285.71-ish amount and month 4 gets what is left.
            for (int i = 1; i <= ultimoMes; i++)
            {
                if (i == ultimoMes)
                {
                    SetPropertiesDecimal(tnPeriodo, i, tnCuotaAnual - acumulado, tablaAmortizacion);
                }
                else
                {
                    SetPropertiesDecimal(tnPeriodo, i, cuotaMensual, tablaAmortizacion);
                    acumulado += cuotaMensual;
                }
            }
        }

        /// <summary>
        /// Mirrors RepartirPeriodoFinal using the start date: it finds the first month with a
        /// nonzero amount and spreads the amount from that month to month 12. When the start day is
        /// 1, it divides by the count of months from that month to 12. Otherwise the first month
        /// counts as the share of its days from the start day to the end of the month. Example: a
        /// start on day 16 of a 30-day month with month 10 found gives 15/30 = 0.5, so 1000 / 2.5 =
        /// 400.
        /// </summary>
        private void RepartirPeriodoInicial(int tnPeriodo, decimal tnCuotaAnual, TablaAmortizacion tablaAmortizacion)
        {
            int diasMes = 0;
            int diaInicio = 0;
            int primerMes = 0;
            decimal cuotaMensual = default;
            decimal acumulado = default;
            decimal fraccionMes = default;
            diaInicio = _Fecha_Inicio_Amortizacion.Day;
            diasMes = DateTime.DaysInMonth(_Fecha_Inicio_Amortizacion.Year, _Fecha_Inicio_Amortizacion.Month);
            for (int i = 1; i <= 12; i++)
            {
                if (GetPropertiesDecimal(tnPeriodo, i, tablaAmortizacion) != decimal.Zero)
                {
                    if (diaInicio == 1)
                    {
                        cuotaMensual = _oMascaraImporte.Redondeo(tnCuotaAnual / (12 - i + 1));
                    }
                    else
                    {
                        fraccionMes = (diasMes - diaInicio + 1) / (decimal)diasMes;
                        cuotaMensual = _oMascaraImporte.Redondeo(tnCuotaAnual / ((decimal)(12 - i) + fraccionMes));
                    }
                    primerMes = i;
                    break;
                }
            }
            // Walks backwards so the remainder lands in the first month. In the example above,
            // months 12 and 11 get 400 and month 10 gets 200. When no month was nonzero, primerMes
            // is 0: months 12 to 2 receive the still-zero cuotaMensual and month 1 receives the
            // whole amount.
            for (int mes = 12; mes >= Math.Max(primerMes, 1); mes--)
            {
                if (mes == primerMes || mes == 1)
                {
                    SetPropertiesDecimal(tnPeriodo, mes, tnCuotaAnual - acumulado, tablaAmortizacion);
                }
                else
                {
                    SetPropertiesDecimal(tnPeriodo, mes, cuotaMensual, tablaAmortizacion);
                    acumulado += cuotaMensual;
                }
            }
        }

        /// <summary>
        /// tcValor must hold the account in its first _nLongCuenta characters and a 10-character
        /// reference right after it. For example, with _nLongCuenta 8 it needs at least 18
        /// characters; a shorter value changes nothing. The parsed pair is passed to
        /// _partidasDA._Cambio_Cuenta together with the current _Cuenta and _Referencia before
        /// those fields are replaced. _Codigo is then rebuilt as empresa|cuenta|referencia.
        /// </summary>
        public void _Cambio_Cuenta(string tcValor)
        {
            string cOld_Cuenta = string.Empty;
            string cOld_Referencia = string.Empty;
            if (tcValor.Length >= _nLongCuenta + 10)
            {
                cOld_Cuenta = tcValor.Substring(0, _nLongCuenta);
                cOld_Referencia = tcValor.Substring(_nLongCuenta, 10);
                _partidasDA._Cambio_Cuenta(_Cuenta, cOld_Cuenta, _Referencia, cOld_Referencia);
                _Cuenta = cOld_Cuenta;
                _Referencia = cOld_Referencia;
                _Codigo = _Empresa + "|" + cOld_Cuenta + "|" + cOld_Referencia;
            }
        }

        /// <summary>
        /// Splits tcValor the same way as _Cambio_Cuenta. It returns true only when the string is
        /// long enough and the lookup returns a null or empty table. It returns false when a row is
        /// found or when the string is too short.
        /// </summary>
        public bool _Existe_Partida(string tcValor)
        {
            string cuenta = string.Empty;
            string referencia = string.Empty;
            if (tcValor.Length >= _nLongCuenta + 10)
            {
                cuenta = tcValor.Substring(0, _nLongCuenta);
                referencia = tcValor.Substring(_nLongCuenta, 10);
                DataTable partida = _partidasDA._Existe_Partida(cuenta, referencia);
                if (partida != null && partida.Rows.Count > 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A blank company, year or entry id returns false without querying _partidasDA.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _Existe_Asiento(string empresa, string ejercicio, string idAsiento)
        {
            if (string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(ejercicio) || string.IsNullOrWhiteSpace(idAsiento))
            {
                return false;
            }
            return _partidasDA.ExisteAsiento(empresa, ejercicio, idAsiento);
        }

        /// <summary>
        /// If either the invoice or the supplier is blank, the method returns false and no query is
        /// made.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _EsFacturaDuplicada(string tcFacturaCompra, string tcProveedor)
        {
            if (string.IsNullOrWhiteSpace(tcFacturaCompra) || string.IsNullOrWhiteSpace(tcProveedor))
            {
                return false;
            }
            return _partidasDA.EsFacturaDuplicada(tcFacturaCompra, tcProveedor);
        }

        /// <summary>
        /// Groups the analytic lines by trimmed _Secundaria, _Secnivel2 and _Plancont. Any group
        /// with more than one row counts as a duplicate. Example: "A " and "A", both with an empty
        /// second level in plan "P1", trim to the same key and return true. A null collection
        /// returns false.
        /// </summary>
        public bool _Existen_Duplicados_Secundarias()
        {
            if (_PartidasInventarioPlanes != null)
            {
                var duplicados = Enumerable.ToList(Enumerable.Select(Enumerable.Where(Enumerable.GroupBy(_PartidasInventarioPlanes._ToDataTable().AsEnumerable(), (DataRow i) => new { Secnivel1 = i.Field<string>("_Secundaria").Trim(), Secnivel2 = i.Field<string>("_Secnivel2").Trim(), Plancont = i.Field<string>("_Plancont").Trim() }), g => Enumerable.Count(g) > 1), g => new { g.Key.Secnivel1, g.Key.Secnivel2, g.Key.Plancont }));
                if (duplicados.Count > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool _Existen_Vacios_Secundarias()
        {
            if (_PartidasInventarioPlanes != null)
            {
                // Finds lines that have a plan but neither analytic level filled in; one such row
                // is enough to return true.
                if (_PartidasInventarioPlanes._ToDataTable().Select("_Secundaria = '' AND _Secnivel2 = '' AND _Plancont <> ''").Length != 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// For one first-level code and plan, returns true when some lines leave the second level
        /// blank while others fill it in, so the same first level is used both with and without a
        /// second level. The first level is compared after trimming both sides, and the plan is
        /// compared exactly.
        /// </summary>
        public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1, string tcPlan)
        {
            if (_PartidasInventarioPlanes != null)
            {
                IEnumerable<PartidasInventarioPlanes.PartidaInventarioPlan> source = Enumerable.Where(_PartidasInventarioPlanes._Items, (PartidasInventarioPlanes.PartidaInventarioPlan x) => x._Secundaria.Trim() == tcNivel1.Trim() && x._Plancont == tcPlan);
                int vacios = Enumerable.Count(Enumerable.Where(source, (PartidasInventarioPlanes.PartidaInventarioPlan x) => string.IsNullOrWhiteSpace(x._Secnivel2)));
                int informados = Enumerable.Count(Enumerable.Where(source, (PartidasInventarioPlanes.PartidaInventarioPlan x) => !string.IsNullOrWhiteSpace(x._Secnivel2)));
                if (vacios > 0 && informados > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Copies the secondary analytic codes of plan tcPlan from PlanContable into
        /// _PartidasInventarioPlanes. A blank plan, a plan that does not exist, or a plan with no
        /// secondaries sets _Error_Message and returns false. Only lines already added before a
        /// failure stay in place.
        /// </summary>
        public bool ImportarPlanAnalitico(string tcPlan)
        {
            if (string.IsNullOrEmpty(tcPlan))
            {
                base._Error_Message = "El plan analítico orígen no puede estar en blanco.";
                return false;
            }
            PlanContable planContable = new PlanContable(tcPlan);
            planContable._Load();
            if (planContable._Existe_Registro())
            {
                IEnumerable<PlanContable.SecundariasPlan.SecundariaPlan> secundarias = from loEle in planContable._SecundariasPlan._Items
                                                                                       where loEle._PlanContable == tcPlan
                                                                                       select loEle;
                if (!Enumerable.Any(secundarias))
                {
                    base._Error_Message = "No hay datos que copiar para este plan analítico.";
                    return false;
                }
                using (IEnumerator<PlanContable.SecundariasPlan.SecundariaPlan> enumerator = Enumerable.ToList(secundarias).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PlanContable.SecundariasPlan.SecundariaPlan current = enumerator.Current;
                        // A secondary is skipped when a line with the same plan, first level and
                        // second level already exists. These comparisons are exact and untrimmed,
                        // unlike the trimmed checks in _Existen_Duplicados_Secundarias.
                        if (!Enumerable.Any(Enumerable.Where(_PartidasInventarioPlanes._Items, (PartidasInventarioPlanes.PartidaInventarioPlan loEle) => loEle._Plancont == current._PlanContable && loEle._Secundaria == current._Secundaria1 && loEle._Secnivel2 == current._Secundaria2)))
                        {
                            PartidasInventarioPlanes.PartidaInventarioPlan partidaInventarioPlan = _PartidasInventarioPlanes._NewItem(-1);
                            partidaInventarioPlan._Plancont = current._PlanContable;
                            partidaInventarioPlan._Secundaria = current._Secundaria1;
                            partidaInventarioPlan._Secnivel2 = current._Secundaria2;
                            // Without a second level the code is the first level as it stands.
                            // With one, the code is the trimmed first level, a dot and the second
                            // level, so " S1 " with "X" becomes "S1.X". The name lookup always
                            // passes both levels joined by a dot, even when the second level is
                            // empty.
                            partidaInventarioPlan._CodAnalit = (string.IsNullOrEmpty(current._Secundaria2) ? current._Secundaria1 : (current._Secundaria1.ToString().Trim() + "." + current._Secundaria2));
                            partidaInventarioPlan._NomAnalit = FUNCTIONS._AnalitNombre(current._Secundaria1 + "." + current._Secundaria2);
                        }
                    }
                }
                // Percentages are redistributed for the whole plan only when the global flag
                // wl_repasi or wl_distsec is true. Otherwise the new lines keep whatever
                // percentage _NewItem gave them.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    _PartidasInventarioPlanes._RepartirPorcentaje(tcPlan);
                }
            }
            else
            {
                base._Error_Message = "El plan analítico orígen no existe.";
                return false;
            }
            return true;
        }
    }
}
